// Stand-in for the CAD host's architecture layer: a slab.
namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class Slab : SlabBase
    {
    }
}
