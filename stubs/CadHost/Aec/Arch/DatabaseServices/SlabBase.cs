// Stand-in for the CAD host's architecture layer: the base of slabs and roof slabs. Its face is
// bounded by loops of vertices: Vertices holds them loop after loop, the outer loop first, and
// LoopVertexCounts how many each loop has (none given: one loop of all of them).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Arch.Geometry;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public abstract class SlabBase : Autodesk.Aec.DatabaseServices.Geo
    {
        public List<Point3d> Vertices { get; set; } = new List<Point3d>();
        public List<int> LoopVertexCounts { get; set; }

        public SlabFace Face
        {
            get
            {
                SlabLoopCollection loops = new SlabLoopCollection();
                int start = 0;
                int loopCount = LoopVertexCounts == null || LoopVertexCounts.Count == 0 ? 1 : LoopVertexCounts.Count;
                for (int loop = 0; loop < loopCount && start < Vertices.Count; loop++)
                {
                    int count = LoopVertexCounts == null || LoopVertexCounts.Count == 0 ? Vertices.Count : LoopVertexCounts[loop];
                    SlabEdgeCollection edges = new SlabEdgeCollection();
                    for (int i = 0; i < count; i++)
                        edges.Add(new SlabEdge(Vertices[start + i], Vertices[start + (i + 1) % count]));
                    loops.Add(new SlabLoop(edges));
                    start += count;
                }
                return new SlabFace(loops);
            }
        }
    }
}
