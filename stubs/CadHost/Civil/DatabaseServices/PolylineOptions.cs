// Stand-in for the civil layer's options for an alignment made from a polyline
// (Autodesk.Civil.DatabaseServices.PolylineOptions).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class PolylineOptions
    {
        public ObjectId PlineId { get; set; }
        public bool AddCurvesBetweenTangents { get; set; }
        public bool EraseExistingEntities { get; set; }
    }
}
