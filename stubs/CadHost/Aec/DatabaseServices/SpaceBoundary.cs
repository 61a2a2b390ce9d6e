// Stand-in for the CAD host's architecture layer: whether the entity that owns it (owner= in the
// drawing file) bounds spaces automatically; an entity without one takes the default.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class SpaceBoundary : DBObject
    {
        public AutomaticSpaceBoundary Bounding { get; set; }
    }
}
