// Stand-in for the CAD host's architecture layer: an interference of an entity (InterferenceId)
// with an architecture object (ObjectId of the host, HostId), adding to it or cutting it.
namespace Autodesk.Aec.DatabaseServices
{
    public class EntityInterference : ImpObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId HostId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId InterferenceId { get; set; }
        public bool Additive { get; set; }
    }
}
