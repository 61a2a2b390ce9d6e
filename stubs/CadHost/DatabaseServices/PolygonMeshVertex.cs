// Stand-in for the CAD host's vertex of a polygon mesh (Autodesk.AutoCAD.DatabaseServices.PolygonMeshVertex).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PolygonMeshVertex : Vertex
    {
        public Point3d Position { get; set; }
    }
}
