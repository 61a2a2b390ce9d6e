// Stand-in for the CAD host's ellipse (Autodesk.AutoCAD.DatabaseServices.Ellipse): a major axis
// from Center, a minor axis RadiusRatio times as long at right angles to it in the plane of Normal.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Ellipse : Curve
    {
        public Point3d Center { get; set; }
        public Vector3d MajorAxis { get; set; } = Vector3d.XAxis;
        public double RadiusRatio { get; set; } = 1.0;
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double StartAngle { get; set; }
        public double EndAngle { get; set; } = 2 * Math.PI;

        public Vector3d MinorAxis => Normal.GetNormal().CrossProduct(MajorAxis) * RadiusRatio;

        protected override IList<Point3d> Vertices
        {
            get
            {
                const int steps = 32;
                double sweep = EndAngle - StartAngle;
                if (sweep <= 0)
                    sweep += 2 * Math.PI;
                var points = new List<Point3d>();
                for (int i = 0; i <= steps; i++)
                {
                    double a = StartAngle + sweep * i / steps;
                    points.Add(Center + MajorAxis * Math.Cos(a) + MinorAxis * Math.Sin(a));
                }
                return points;
            }
        }
    }
}
