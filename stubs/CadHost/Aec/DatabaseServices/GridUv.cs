// Stand-in for the CAD host's architecture layer: a two-dimensional grid, its lines at the U and V
// parameters (so n parameters bound n - 1 bays).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class GridUv : Geo
    {
        public DoubleCollection UParameters { get; set; } = new DoubleCollection();
        public DoubleCollection VParameters { get; set; } = new DoubleCollection();
    }
}
