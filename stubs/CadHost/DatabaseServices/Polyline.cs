// Stand-in for the CAD host's lightweight polyline (Autodesk.AutoCAD.DatabaseServices.Polyline): its
// vertices in the plane, at Elevation.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline : Curve
    {
        public List<Point2d> Points { get; set; } = new List<Point2d>();
        public double Elevation { get; set; }

        public int NumberOfVertices => Points.Count;
        public Point2d GetPoint2dAt(int index) => Points[index];

        protected override IList<Point3d> Vertices => Points.Select(p => new Point3d(p.X, p.Y, Elevation)).ToList();
    }
}
