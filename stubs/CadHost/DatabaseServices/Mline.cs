// Stand-in for the CAD host's multiline (Autodesk.AutoCAD.DatabaseServices.Mline): parallel lines
// along a path of vertices, given in the drawing file as Points.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Mline : Entity
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();

        public int NumberOfVertices => Points.Count;

        public Point3d VertexAt(int index) => Points[index];

        public override Extents3d GeometricExtents => Extents3d.Of(Points);
    }
}
