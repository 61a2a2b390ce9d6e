// Stand-in for the CAD host's line entity (Autodesk.AutoCAD.DatabaseServices.Line).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Line : Curve
    {
        public Line() { }

        public Line(Point3d pointer1, Point3d pointer2)
        {
            StartPoint = pointer1;
            EndPoint = pointer2;
        }

        public new Point3d StartPoint { get; set; }
        public new Point3d EndPoint { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        /// Angle of the line from the X axis, counter-clockwise, 0 to 2π.
        public double Angle
        {
            get
            {
                double a = Math.Atan2(EndPoint.Y - StartPoint.Y, EndPoint.X - StartPoint.X);
                return a < 0 ? a + 2 * Math.PI : a;
            }
        }

        protected override IList<Point3d> Vertices => new[] { StartPoint, EndPoint };
    }
}
