// Stand-in for the CAD host's architecture layer: an assignment of a frame or mullion to edges of a
// nested grid.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridEdgeAssignment : DBObject
    {
        public IndexSpecifier EdgeSpecifier { get; set; }
    }
}
