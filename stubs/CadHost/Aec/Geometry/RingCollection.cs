// Stand-in for the CAD host's architecture layer: the rings of a profile.
using System.Collections.ObjectModel;

namespace Autodesk.Aec.Geometry
{
    public class RingCollection : Collection<Ring>
    {
    }
}
