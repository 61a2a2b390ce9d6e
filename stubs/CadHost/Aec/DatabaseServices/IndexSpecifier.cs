// Stand-in for the CAD host's architecture layer: which cells or edges of a nested grid an
// assignment applies to.
namespace Autodesk.Aec.DatabaseServices
{
    public abstract class IndexSpecifier
    {
    }
}
