// Stand-in for the CAD host's face of a polyface mesh (Autodesk.AutoCAD.DatabaseServices.FaceRecord):
// the one-based indices of its vertices.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class FaceRecord : Vertex
    {
        public short Vertex0 { get; set; }
        public short Vertex1 { get; set; }
    }
}
