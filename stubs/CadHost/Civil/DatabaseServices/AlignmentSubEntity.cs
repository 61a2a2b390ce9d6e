// Stand-in for the civil layer's alignment sub-entity (Autodesk.Civil.DatabaseServices.AlignmentSubEntity).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class AlignmentSubEntity
    {
        public abstract AlignmentSubEntityType SubEntityType { get; }
        public Point2d StartPoint { get; protected set; }
        public Point2d EndPoint { get; protected set; }
        public double Length { get; protected set; }
        public double StartStation { get; internal set; }
        public double EndStation => StartStation + Length;

        /// The point at a distance along and an offset to the right, and the azimuth there.
        internal abstract void PointAt(double along, double offset, out double easting, out double northing, out double azimuth);
    }
}
