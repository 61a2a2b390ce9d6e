// Stand-in for the civil layer's circular alignment piece (Autodesk.Civil.DatabaseServices.AlignmentSubEntityArc):
// the shorter arc of the radius between its end points.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentSubEntityArc : AlignmentSubEntity
    {
        internal AlignmentSubEntityArc(Point2d start, Point2d end, double radius, bool clockwise)
        {
            StartPoint = start;
            EndPoint = end;
            Radius = radius;
            Clockwise = clockwise;
            ChordLength = start.GetDistanceTo(end);
            double azimuth = Math.Atan2(end.X - start.X, end.Y - start.Y);
            ChordDirection = azimuth < 0 ? azimuth + 2 * Math.PI : azimuth;
            double half = ChordLength / 2;
            double delta = 2 * Math.Asin(Math.Min(1, half / radius));
            Length = radius * delta;
            // The centre lies on the right of the chord for a clockwise arc, on the left otherwise.
            double rise = Math.Sqrt(Math.Max(0, radius * radius - half * half));
            double side = clockwise ? 1 : -1;
            Center = new Point2d(
                (start.X + end.X) / 2 + side * rise * Math.Cos(ChordDirection),
                (start.Y + end.Y) / 2 - side * rise * Math.Sin(ChordDirection));
        }

        public override AlignmentSubEntityType SubEntityType => AlignmentSubEntityType.Arc;

        public double Radius { get; }
        public bool Clockwise { get; }
        public double ChordLength { get; }

        /// The azimuth of the chord from start to end.
        public double ChordDirection { get; }

        public Point2d Center { get; }

        internal override void PointAt(double along, double offset, out double easting, out double northing, out double azimuth)
        {
            // Angles about the centre, counter-clockwise from east.
            double startAngle = Math.Atan2(StartPoint.Y - Center.Y, StartPoint.X - Center.X);
            double turn = along / Radius * (Clockwise ? -1 : 1);
            double angle = startAngle + turn;
            // The right-hand side is outside a counter-clockwise arc and inside a clockwise one.
            double r = Radius + (Clockwise ? -offset : offset);
            easting = Center.X + r * Math.Cos(angle);
            northing = Center.Y + r * Math.Sin(angle);
            double tangent = angle + (Clockwise ? -Math.PI / 2 : Math.PI / 2);
            double a = Math.PI / 2 - tangent;
            a %= 2 * Math.PI;
            azimuth = a < 0 ? a + 2 * Math.PI : a;
        }
    }
}
