// Stand-in for the CAD host's architecture layer: the plan display representation of walls that draws
// their justification lines.
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    [Wrapper("AecDbDispRepWallGraph")]
    public class DispRepWallGraph : DisplayRepresentation
    {
    }
}
