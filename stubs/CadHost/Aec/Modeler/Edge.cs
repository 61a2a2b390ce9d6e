// Stand-in for the CAD host's architecture modeler: an edge of a face, and its partner on the face
// next to it.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Modeler
{
    public class Edge
    {
        internal Edge(Face face, Point3d start, Point3d end)
        {
            Face = face;
            Start = start;
            End = end;
        }

        internal Point3d Start { get; }
        internal Point3d End { get; }

        public Face Face { get; }
        public Edge Partner { get; internal set; }

        internal bool Joins(Point3d a, Point3d b) =>
            (Start.IsEqualTo(a) && End.IsEqualTo(b)) || (Start.IsEqualTo(b) && End.IsEqualTo(a));
    }
}
