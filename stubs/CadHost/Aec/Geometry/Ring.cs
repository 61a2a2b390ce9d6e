// Stand-in for the CAD host's architecture layer: a closed ring of a profile.
namespace Autodesk.Aec.Geometry
{
    public class Ring
    {
        public Segment2dCollection Segments { get; } = new Segment2dCollection();
    }
}
