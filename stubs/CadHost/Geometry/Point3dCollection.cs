// Stand-in for the CAD host's list of 3D points (Autodesk.AutoCAD.Geometry.Point3dCollection).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points) { }
    }
}
