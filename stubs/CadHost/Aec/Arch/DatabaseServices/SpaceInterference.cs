// Stand-in for the CAD host's architecture layer: an interference of an entity (InterferenceId)
// with a space (SpaceId), cutting the space or not.
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class SpaceInterference : ImpObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId SpaceId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId InterferenceId { get; set; }
        public bool Subtractive { get; set; }
    }
}
