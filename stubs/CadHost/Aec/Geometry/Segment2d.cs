// Stand-in for the CAD host's architecture layer: a straight segment of a ring, shown or hidden.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Geometry
{
    public class Segment2d
    {
        public Segment2d(Point2d startPoint, Point2d endPoint, bool visible)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Visible = visible;
        }

        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public bool Visible { get; set; }
    }
}
