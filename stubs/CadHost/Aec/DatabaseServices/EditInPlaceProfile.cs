// Stand-in for the CAD host's architecture layer: a profile edited in place, made of closed rings. In
// the drawing file Vertices holds the vertices of all rings, ring after ring, RingSizes how many each
// ring has (none: one ring of all), and HiddenEdges the indexes, over all rings, of edges not shown
// (edge i of a ring runs from its vertex i to the next, the last back to the first).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class EditInPlaceProfile : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId EditorId { get; set; }
        public List<Point2d> Vertices { get; set; } = new List<Point2d>();
        public List<int> RingSizes { get; set; } = new List<int>();
        public List<int> HiddenEdges { get; set; } = new List<int>();

        public Profile BaseProfile
        {
            get
            {
                var profile = new Profile();
                List<int> sizes = RingSizes.Count == 0 ? new List<int> { Vertices.Count } : RingSizes;
                int first = 0;
                foreach (int size in sizes)
                {
                    var ring = new Ring();
                    for (int i = 0; i < size; i++)
                        ring.Segments.Add(new Segment2d(Vertices[first + i], Vertices[first + (i + 1) % size], !HiddenEdges.Contains(first + i)));
                    profile.Rings.Add(ring);
                    first += size;
                }
                return profile;
            }
        }
    }
}
