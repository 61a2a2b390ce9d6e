// Stand-in for the CAD host's three- or four-sided face (Autodesk.AutoCAD.DatabaseServices.Face).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Face : Entity
    {
        public Point3dCollection Corners { get; set; } = new Point3dCollection();

        public Point3d GetVertexAt(short index) => Corners[index];
    }
}
