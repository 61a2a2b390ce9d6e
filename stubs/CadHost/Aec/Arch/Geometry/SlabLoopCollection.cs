// Stand-in for the CAD host's architecture layer: the loops of a slab face.
using System.Collections.Generic;

namespace Autodesk.Aec.Arch.Geometry
{
    public class SlabLoopCollection : List<SlabLoop>
    {
    }
}
