// Stand-in for the CAD host's architecture layer: a display set, the display representations in use
// (RepresentationIds in the drawing file).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplaySet : DBObject
    {
        public List<ObjectId> RepresentationIds { get; set; } = new List<ObjectId>();

        public DisplayRepresentationIdCollection DisplayRepresentationIds => new DisplayRepresentationIdCollection(RepresentationIds);
    }
}
