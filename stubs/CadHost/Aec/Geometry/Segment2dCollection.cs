// Stand-in for the CAD host's architecture layer: the segments of a ring.
using System.Collections.ObjectModel;

namespace Autodesk.Aec.Geometry
{
    public class Segment2dCollection : Collection<Segment2d>
    {
    }
}
