// Stand-in for the CAD host's spline (Autodesk.AutoCAD.DatabaseServices.Spline): its control points
// and fit points; as a curve, the polyline through its fit points, else its control points.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Spline : Curve
    {
        public int Degree { get; set; } = 3;
        public Point3dCollection ControlPoints { get; set; } = new Point3dCollection();
        public Point3dCollection FitPoints { get; set; } = new Point3dCollection();

        public int NumControlPoints => ControlPoints.Count;
        public int NumFitPoints => FitPoints.Count;

        public Point3d GetControlPointAt(int index) => ControlPoints[index];
        public Point3d GetFitPointAt(int index) => FitPoints[index];

        protected override IList<Point3d> Vertices => FitPoints.Count > 0 ? FitPoints : ControlPoints;
    }
}
