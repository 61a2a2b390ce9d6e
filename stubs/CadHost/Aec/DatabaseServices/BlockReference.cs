// Stand-in for the CAD host's architecture layer: a placed block of the architecture layer, with
// its scale.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class BlockReference : Geo
    {
        public Scale3d Scale { get; set; } = new Scale3d(1, 1, 1);
    }
}
