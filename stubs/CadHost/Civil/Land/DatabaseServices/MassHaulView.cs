// Stand-in for the CAD host's civil mass-haul view (Autodesk.Civil.Land.DatabaseServices.MassHaulView).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class MassHaulView : Graph
    {
        /// The mass-haul line that the view shows.
        public ObjectId MassHaulLineId { get; set; }
    }
}
