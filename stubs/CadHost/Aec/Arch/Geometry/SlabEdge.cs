// Stand-in for the CAD host's architecture layer: a straight edge of a slab.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Arch.Geometry
{
    public class SlabEdge
    {
        public SlabEdge(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point3d StartPoint { get; private set; }
        public Point3d EndPoint { get; private set; }

        public double Length
        {
            get { return StartPoint.DistanceTo(EndPoint); }
        }
    }
}
