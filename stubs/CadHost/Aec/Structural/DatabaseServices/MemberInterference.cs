// Stand-in for the CAD host's architecture layer: an interference of an entity (InterferenceId)
// with a structural member (MemberId), cutting the member or not.
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Structural.DatabaseServices
{
    public class MemberInterference : ImpObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId MemberId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId InterferenceId { get; set; }
        public bool Subtractive { get; set; }
    }
}
