// Stand-in for the CAD host's architecture layer: an infill of a nested grid's cells, a simple panel
// of some thickness.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridInfillDefinition : DBObject
    {
    }
}
