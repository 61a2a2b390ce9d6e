// Stand-in for the CAD host's civil mass-haul line (Autodesk.Civil.Land.DatabaseServices.MassHaulLine).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class MassHaulLine : Entity
    {
    }
}
