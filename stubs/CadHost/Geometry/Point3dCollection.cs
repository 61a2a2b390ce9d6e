// Stand-in for the CAD host's point list (Autodesk.AutoCAD.Geometry.Point3dCollection).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point3dCollection : Collection<Point3d>
    {
        public Point3dCollection() { }
    }
}
