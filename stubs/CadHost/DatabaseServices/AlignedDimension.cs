// Stand-in for the CAD host's aligned dimension (Autodesk.AutoCAD.DatabaseServices.AlignedDimension):
// the distance between its two extension-line points.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AlignedDimension : Dimension
    {
        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
    }
}
