// Stand-in for the CAD host's architecture layer: the edges of a slab loop.
using System.Collections.Generic;

namespace Autodesk.Aec.Arch.Geometry
{
    public class SlabEdgeCollection : List<SlabEdge>
    {
    }
}
