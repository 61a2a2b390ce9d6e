// Stand-in for the CAD host's 2D polyline vertex (Autodesk.AutoCAD.DatabaseServices.Vertex2d).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Vertex2d : Entity
    {
        public Point3d Position { get; set; }
        public double Bulge { get; set; }
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
    }
}
