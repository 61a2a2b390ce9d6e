// Stand-in for the CAD host's circle (Autodesk.AutoCAD.DatabaseServices.Circle), in the plane
// parallel to XY through Center.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Circle : Curve
    {
        public Circle() { }

        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public double Thickness { get; set; }
        /// <summary>
        /// Normal is stored but never used: the points always lie parallel to XY, unlike the host.
        /// </summary>
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        protected override IList<Point3d> Vertices
        {
            get
            {
                // The circle is drawn as 32 chords, so Length falls short of 2πR and EndParam is
                // 32, not the host's 2π.
                const int steps = 32;
                var points = new List<Point3d>();
                for (int i = 0; i <= steps; i++)
                {
                    double a = 2 * Math.PI * i / steps;
                    points.Add(new Point3d(Center.X + Radius * Math.Cos(a), Center.Y + Radius * Math.Sin(a), Center.Z));
                }
                return points;
            }
        }
    }
}
