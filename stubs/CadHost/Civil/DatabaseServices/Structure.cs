// Stand-in for a civil pipe-network structure (Autodesk.Civil.DatabaseServices.Structure).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class Structure : Entity
    {
        public Point3d Position { get; set; }
    }
}
