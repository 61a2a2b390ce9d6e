// Stand-in for the CAD host's civil section (Autodesk.Civil.Land.DatabaseServices.Section): a cut
// along a sample line.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class Section : Entity
    {
        /// The sample line it was cut along.
        public ObjectId ParentId { get; set; }
    }
}
