// Stand-in for the civil layer's profile (Autodesk.Civil.DatabaseServices.Profile): its kind, and
// whether it follows the objects it was made from.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Profile : Entity
    {
        public ProfileType ProfileType { get; set; }
        public ProfileUpdateType UpdateMode { get; set; }
        /// Whether the profile is a reference to one in another drawing.
        public bool IsReferenceObject { get; set; }
    }
}
