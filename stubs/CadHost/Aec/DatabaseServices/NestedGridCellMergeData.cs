// Stand-in for the CAD host's architecture layer: a merge of two cells of a nested grid (of a curtain
// wall or window assembly style), each cell named by its path of zero-based indices through the
// nested grids.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridCellMergeData : DBObject
    {
        public IntegerCollection PrimaryPath { get; set; } = new IntegerCollection();
        public IntegerCollection SecondaryPath { get; set; } = new IntegerCollection();
    }
}
