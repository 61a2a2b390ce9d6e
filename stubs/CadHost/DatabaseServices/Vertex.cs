// Stand-in for the CAD host's vertex of a polyline or mesh (Autodesk.AutoCAD.DatabaseServices.Vertex).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Vertex : Entity
    {
    }
}
