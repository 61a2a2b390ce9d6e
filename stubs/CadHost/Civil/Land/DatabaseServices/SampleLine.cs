// Stand-in for the CAD host's civil sample line (Autodesk.Civil.Land.DatabaseServices.SampleLine).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class SampleLine : Entity
    {
        public ObjectId GroupId { get; set; }
    }
}
