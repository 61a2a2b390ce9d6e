// Stand-in for the CAD host's 2D solid (Autodesk.AutoCAD.DatabaseServices.Solid): a filled shape of
// four corners, given in the drawing file as Points (a triangle repeats its last one).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Solid : Entity
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();
        public double Thickness { get; set; }

        public Point3d GetPointAt(short index) => index < Points.Count ? Points[index] : Points[Points.Count - 1];

        public override Extents3d GeometricExtents => Extents3d.Of(Points);
    }
}
