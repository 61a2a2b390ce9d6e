// Stand-in for the CAD host's architecture layer: the profile that an edge of a nested grid (named by
// its path of zero-based indices) takes instead of its style's.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridEdgeProfileOverride : DBObject
    {
        public IntegerCollection EdgePath { get; set; } = new IntegerCollection();
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ProfileId { get; set; }
    }
}
