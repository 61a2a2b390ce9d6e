// Stand-in for the CAD host's spline (Autodesk.AutoCAD.DatabaseServices.Spline): control points
// with optional weights, and the fit data it was made from, if any.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Spline : Curve
    {
        public List<Point3d> ControlPoints { get; set; } = new List<Point3d>();
        public List<double> Weights { get; set; } = new List<double>();
        public List<Point3d> FitPoints { get; set; } = new List<Point3d>();
        public int Degree { get; set; } = 3;
        public bool IsPeriodic { get; set; }
        public double FitTolerance { get; set; }
        public Vector3d StartFitTangent { get; set; }
        public Vector3d EndFitTangent { get; set; }

        public int NumControlPoints => ControlPoints.Count;
        public int NumFitPoints => FitPoints.Count;
        public bool HasFitData => FitPoints.Count > 0;

        /// Rational when the weights differ.
        public bool IsRational => Weights.Distinct().Count() > 1;

        /// Planar when every control point lies in the plane of the first three that span one.
        public bool IsPlanar
        {
            get
            {
                IList<Point3d> p = ControlPoints;
                for (int i = 1; i < p.Count; i++)
                {
                    for (int j = i + 1; j < p.Count; j++)
                    {
                        Vector3d normal = p[0].GetVectorTo(p[i]).CrossProduct(p[0].GetVectorTo(p[j]));
                        if (normal.Length < 1e-12)
                            continue;
                        normal = normal.GetNormal();
                        return p.All(q => Math.Abs(p[0].GetVectorTo(q).DotProduct(normal)) < 1e-9);
                    }
                }
                return true;
            }
        }

        public Point3d GetControlPointAt(int index) => ControlPoints[index];
        public Point3d GetFitPointAt(int index) => FitPoints[index];

        protected override IList<Point3d> Vertices => HasFitData ? FitPoints : ControlPoints;
    }
}
