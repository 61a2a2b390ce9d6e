// Stand-in for the civil layer's alignment (Autodesk.Civil.DatabaseServices.Alignment): its kind, and
// whether it follows the objects it was made from.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Alignment : Entity
    {
        public AlignmentType AlignmentType { get; set; }
        public AlignmentUpdateType UpdateMode { get; set; }
        /// Whether the alignment is a reference to one in another drawing.
        public bool IsReferenceObject { get; set; }
    }
}
