// Stand-in for the CAD host's trace (Autodesk.AutoCAD.DatabaseServices.Trace): a wide segment of
// four corners, given in the drawing file as Points.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Trace : Entity
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();

        public Point3d GetPointAt(short index) => index < Points.Count ? Points[index] : Points[Points.Count - 1];

        public override Extents3d GeometricExtents => Extents3d.Of(Points);
    }
}
