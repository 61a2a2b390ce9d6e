// Stand-in for the CAD host's civil pipe-network interference
// (Autodesk.Civil.PipeNetwork.DatabaseServices.Interference): a clash between parts of two networks.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.PipeNetwork.DatabaseServices
{
    public class Interference : Entity
    {
        public ObjectId Network1Id { get; set; }
        public ObjectId Network2Id { get; set; }
    }
}
