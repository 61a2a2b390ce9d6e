// Stand-in for the CAD host's architecture layer: a roof slab.
namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class RoofSlab : SlabBase
    {
    }
}
