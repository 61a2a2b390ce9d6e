// Stand-in for the CAD host's architecture layer: a three-dimensional grid, with W parameters for
// its third direction.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.BuildingMgd.BuildingComponents
{
    public class GridUvw : Autodesk.Aec.DatabaseServices.GridUv
    {
        public DoubleCollection WParameters { get; set; } = new DoubleCollection();
    }
}
