// Stand-in for the CAD host's architecture layer: a repeated division of a nested grid into cells of
// one size, the cells that take what is left over (DistributionFlags), how they adjust, and whether
// half-cells keep half the size.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridDivisionRepeat : DBObject
    {
        public DistributionFlags DistributionFlags { get; set; }
        public DivisionDirection DivisionDirection { get; set; }
        public CellAdjustmentType CellAdjustment { get; set; }
        public bool MaintainHalfCellSize { get; set; }
    }
}
