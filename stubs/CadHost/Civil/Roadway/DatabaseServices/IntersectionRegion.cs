// Stand-in for the CAD host's civil intersection region
// (Autodesk.Civil.Roadway.DatabaseServices.IntersectionRegion): the curb return between two roads.
// In the drawing an object owned by its intersection.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class IntersectionRegion : DBObject
    {
        public ObjectId CurbReturnAlignmentId { get; set; }
        public ObjectId CurbReturnProfileId { get; set; }
    }
}
