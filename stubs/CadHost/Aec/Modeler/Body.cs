// Stand-in for the CAD host's architecture modeler: a body of planar faces, each a polygon; an edge's
// partner is the edge of another face between the same two points.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Modeler
{
    public class Body
    {
        internal Body(IList<Point3d> vertices, IList<int> faceSizes)
        {
            int first = 0;
            foreach (int size in faceSizes)
            {
                Faces.Add(new Face(vertices.Skip(first).Take(size).ToList()));
                first += size;
            }
            List<Edge> edges = Faces.SelectMany(f => f.Edges).ToList();
            foreach (Edge edge in edges)
                edge.Partner = edges.FirstOrDefault(e => e.Face != edge.Face && e.Joins(edge.Start, edge.End));
        }

        public FaceCollection Faces { get; } = new FaceCollection();
    }
}
