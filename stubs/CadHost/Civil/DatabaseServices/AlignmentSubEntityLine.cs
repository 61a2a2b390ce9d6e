// Stand-in for the civil layer's straight alignment piece (Autodesk.Civil.DatabaseServices.AlignmentSubEntityLine).
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentSubEntityLine : AlignmentSubEntity
    {
        internal AlignmentSubEntityLine(Point2d start, Point2d end)
        {
            StartPoint = start;
            EndPoint = end;
            Length = start.GetDistanceTo(end);
            double azimuth = Math.Atan2(end.X - start.X, end.Y - start.Y);
            Direction = azimuth < 0 ? azimuth + 2 * Math.PI : azimuth;
        }

        public override AlignmentSubEntityType SubEntityType => AlignmentSubEntityType.Line;

        /// The azimuth of the line.
        public double Direction { get; }

        internal override void PointAt(double along, double offset, out double easting, out double northing, out double azimuth)
        {
            easting = StartPoint.X + along * Math.Sin(Direction) + offset * Math.Cos(Direction);
            northing = StartPoint.Y + along * Math.Cos(Direction) - offset * Math.Sin(Direction);
            azimuth = Direction;
        }
    }
}
