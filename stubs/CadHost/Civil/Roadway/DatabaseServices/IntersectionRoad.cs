// Stand-in for the CAD host's civil intersection road (Autodesk.Civil.Roadway.DatabaseServices.IntersectionRoad):
// a road through an intersection with its offset alignments and profiles. In the drawing an object
// owned by its intersection.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class IntersectionRoad : DBObject
    {
        public ObjectId OffsetLeftAlignmentId { get; set; }
        public ObjectId OffsetRightAlignmentId { get; set; }
        public ObjectId OffsetLeftProfileId { get; set; }
        public ObjectId OffsetRightProfileId { get; set; }
    }
}
