// Stand-in for the CAD host's civil graph (Autodesk.Civil.DatabaseServices.Graph), the base of profile,
// section and mass-haul views. Objects projected into the view are drawn with graphics markers 1, 2, …
// in the order of ProjectedObjectIds; the view's own grid and axes with marker 0.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Graph : Entity
    {
        public List<ObjectId> ProjectedObjectIds { get; set; } = new List<ObjectId>();
    }
}
