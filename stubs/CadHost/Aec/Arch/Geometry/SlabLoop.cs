// Stand-in for the CAD host's architecture layer: a closed loop of slab edges.
namespace Autodesk.Aec.Arch.Geometry
{
    public class SlabLoop
    {
        public SlabLoop(SlabEdgeCollection edges)
        {
            Edges = edges;
        }

        public SlabEdgeCollection Edges { get; private set; }
    }
}
