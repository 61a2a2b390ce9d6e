// Stand-in for the CAD host's civil pipe-network part drawn in a profile view
// (Autodesk.Civil.PipeNetwork.DatabaseServices.ProfileViewPart).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.PipeNetwork.DatabaseServices
{
    public class ProfileViewPart : Entity
    {
        /// The part of the network that this one shows.
        public ObjectId ModelPartId { get; set; }
    }
}
