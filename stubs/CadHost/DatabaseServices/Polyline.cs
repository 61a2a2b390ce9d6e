// Stand-in for the CAD host's lightweight polyline (Autodesk.AutoCAD.DatabaseServices.Polyline):
// plan vertices at one elevation, each with a bulge and start and end widths. The drawing file
// gives them as lists (Points=0,0;10,0 Bulges=0;0.5 …); a missing width is ConstantWidth.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline : Curve
    {
        public List<Point2d> Points { get; set; } = new List<Point2d>();
        public List<double> Bulges { get; set; } = new List<double>();
        public List<double> StartWidths { get; set; } = new List<double>();
        public List<double> EndWidths { get; set; } = new List<double>();
        public double ConstantWidth { get; set; }
        public double Elevation { get; set; }
        public bool Closed { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public int NumberOfVertices => Points.Count;

        /// True when any segment has a width.
        public bool HasWidth => Enumerable.Range(0, Points.Count).Any(i => GetStartWidthAt(i) != 0 || GetEndWidthAt(i) != 0);

        public Point2d GetPoint2dAt(int index) => Points[index];
        public double GetBulgeAt(int index) => index < Bulges.Count ? Bulges[index] : 0;
        public double GetStartWidthAt(int index) => index < StartWidths.Count ? StartWidths[index] : ConstantWidth;
        public double GetEndWidthAt(int index) => index < EndWidths.Count ? EndWidths[index] : ConstantWidth;

        protected override IList<Point3d> Vertices => Points.Select(p => new Point3d(p.X, p.Y, Elevation)).ToList();
    }
}
