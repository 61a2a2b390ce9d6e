// Stand-in for the CAD host's architecture layer: a display set, the display representations in use
// (RepresentationIds in the drawing file).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplaySet : DBObject
    {
        public List<Autodesk.AutoCAD.DatabaseServices.ObjectId> RepresentationIds { get; set; } = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

        public DisplayRepresentationIdCollection DisplayRepresentationIds => new DisplayRepresentationIdCollection(RepresentationIds);
    }
}
