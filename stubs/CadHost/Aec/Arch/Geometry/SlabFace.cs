// Stand-in for the CAD host's architecture layer: the face of a slab, bounded by its loops.
namespace Autodesk.Aec.Arch.Geometry
{
    public class SlabFace
    {
        public SlabFace(SlabLoopCollection loops)
        {
            Loops = loops;
        }

        /// <summary>The outer loop first, then the holes.</summary>
        public SlabLoopCollection Loops { get; private set; }
    }
}
