// Stand-in for the CAD host's civil match line (Autodesk.Civil.Land.DatabaseServices.MatchLine).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class MatchLine : Entity
    {
        public ObjectId GroupId { get; set; }
    }
}
