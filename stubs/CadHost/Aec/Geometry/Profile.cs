// Stand-in for the CAD host's architecture layer: a profile, closed rings of 2D segments.
namespace Autodesk.Aec.Geometry
{
    public class Profile
    {
        public RingCollection Rings { get; } = new RingCollection();
        public int RingCount => Rings.Count;
    }
}
