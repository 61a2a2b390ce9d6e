// Stand-in for the CAD host's civil pipe-network part (Autodesk.Civil.DatabaseServices.Part).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Part : Entity
    {
        public ObjectId NetworkId { get; set; }
    }
}
