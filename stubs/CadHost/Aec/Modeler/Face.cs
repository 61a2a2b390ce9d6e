// Stand-in for the CAD host's architecture modeler: a planar face, a polygon of edges.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Modeler
{
    public class Face
    {
        internal Face(IList<Point3d> vertices)
        {
            Vector3d normal = new Vector3d(0, 0, 0);
            for (int i = 0; i < vertices.Count; i++)
            {
                Point3d a = vertices[i], b = vertices[(i + 1) % vertices.Count];
                normal += new Vector3d((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
                Edges.Add(new Edge(this, a, b));
            }
            Plane = new Plane(vertices[0], normal);
        }

        public Plane Plane { get; }
        public EdgeCollection Edges { get; } = new EdgeCollection();
    }
}
