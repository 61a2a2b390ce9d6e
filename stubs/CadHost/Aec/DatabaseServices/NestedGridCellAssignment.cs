// Stand-in for the CAD host's architecture layer: an assignment of an infill to cells of a nested grid.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridCellAssignment : DBObject
    {
        public IndexSpecifier CellSpecifier { get; set; }
    }
}
