// Stand-in for the CAD host's architecture layer: a segment of a roof's edge, straight or an arc of
// some radius.
namespace Autodesk.Aec.Arch.Geometry
{
    public class RoofSegment
    {
        /// <summary>The arc's radius; 0 for a straight segment.</summary>
        public double ArcRadius { get; set; }

        /// <summary>True, with the radius, for an arc; false for a straight segment.</summary>
        public bool Radius(out double radius)
        {
            radius = ArcRadius;
            return ArcRadius > 0;
        }
    }
}
