// Stand-in for the CAD host's architecture layer: an anchor placing an entity in a cell of a grid
// assembly, flipped (or not) along each axis.
namespace Autodesk.Aec.DatabaseServices
{
    public class AnchorEntityToGridAssembly : Anchor
    {
        public bool FlipX { get; set; }
        public bool FlipY { get; set; }
        public bool FlipZ { get; set; }

        public void GetOrientation(out bool flipX, out bool flipY, out bool flipZ)
        {
            flipX = FlipX;
            flipY = FlipY;
            flipZ = FlipZ;
        }
    }
}
