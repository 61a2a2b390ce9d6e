// Stand-in for the CAD host's 3D face (Autodesk.AutoCAD.DatabaseServices.Face): four corners (a
// triangle repeats its last one); the drawing file lists the corners as Points and the edges not
// drawn, 0 to 3, as InvisibleEdges.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Face : Entity
    {
        public List<Point3d> Points { get; set; } = new List<Point3d> { Point3d.Origin, Point3d.Origin, Point3d.Origin, Point3d.Origin };
        public List<int> InvisibleEdges { get; set; } = new List<int>();

        public Point3d GetVertexAt(short vertexIndex) => vertexIndex < Points.Count ? Points[vertexIndex] : Points[Points.Count - 1];

        public void SetVertexAt(short vertexIndex, Point3d point)
        {
            while (Points.Count <= vertexIndex)
                Points.Add(Points.Count == 0 ? Point3d.Origin : Points[Points.Count - 1]);
            Points[vertexIndex] = point;
        }

        public bool IsEdgeVisibleAt(short index) => !InvisibleEdges.Contains(index);

        public override Extents3d GeometricExtents => Extents3d.Of(Points);
    }
}
