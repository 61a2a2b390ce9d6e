// Stand-in for the CAD host's architecture layer: an entity placed at a location.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class Geo : Entity
    {
        public Point3d Location { get; set; }
    }
}
