// Stand-in for the CAD host's arc (Autodesk.AutoCAD.DatabaseServices.Arc): counter-clockwise from
// StartAngle to EndAngle about Center, in the plane parallel to XY through Center.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Arc : Curve
    {
        public Arc() { }

        public Arc(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        /// The arc's sweep, 0 to 2π.
        public double TotalAngle
        {
            get
            {
                double sweep = (EndAngle - StartAngle) % (2 * Math.PI);
                return sweep < 0 ? sweep + 2 * Math.PI : sweep;
            }
        }

        protected override IList<Point3d> Vertices
        {
            get
            {
                // The arc is drawn as 32 chords, so Length falls short of Radius × TotalAngle and
                // parameters run from 0 to 32, not the host's angles in radians.
                const int steps = 32;
                var points = new List<Point3d>();
                for (int i = 0; i <= steps; i++)
                {
                    double a = StartAngle + TotalAngle * i / steps;
                    points.Add(new Point3d(Center.X + Radius * Math.Cos(a), Center.Y + Radius * Math.Sin(a), Center.Z));
                }
                return points;
            }
        }
    }
}
