// Stand-in for the CAD host's civil corridor (Autodesk.Civil.Roadway.DatabaseServices.Corridor).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Corridor : Entity
    {
    }
}
