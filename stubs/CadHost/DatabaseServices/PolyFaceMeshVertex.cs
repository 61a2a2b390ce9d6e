// Stand-in for the CAD host's vertex of a polyface mesh (Autodesk.AutoCAD.DatabaseServices.PolyFaceMeshVertex).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PolyFaceMeshVertex : Vertex
    {
        public Point3d Position { get; set; }
    }
}
