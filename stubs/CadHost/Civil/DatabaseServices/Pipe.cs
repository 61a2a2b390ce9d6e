// Stand-in for a civil pipe-network pipe (Autodesk.Civil.DatabaseServices.Pipe).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class Pipe : Entity
    {
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
    }
}
