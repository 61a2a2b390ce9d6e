// Stand-in for the CAD host's architecture layer: the profile that an edge of a nested grid (named by
// its path of zero-based indices) takes instead of its style's.
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridEdgeProfileOverride : DBObject
    {
        public List<int> EdgePath { get; set; } = new List<int>();
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ProfileId { get; set; }
    }
}
