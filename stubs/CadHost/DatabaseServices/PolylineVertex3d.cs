// Stand-in for the CAD host's 3D polyline vertex (Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PolylineVertex3d : Entity
    {
        public Point3d Position { get; set; }
    }
}
