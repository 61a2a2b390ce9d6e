// Stand-in for the CAD host's civil section view (Autodesk.Civil.Land.DatabaseServices.SectionView).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class SectionView : Graph
    {
        /// The sample line whose sections it shows.
        public ObjectId ParentEntityId { get; set; }
    }
}
