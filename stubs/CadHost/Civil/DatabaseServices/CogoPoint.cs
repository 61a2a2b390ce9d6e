// Stand-in for a civil survey point (Autodesk.Civil.DatabaseServices.CogoPoint).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class CogoPoint : Entity
    {
        public Point3d Location { get; set; }
    }
}
