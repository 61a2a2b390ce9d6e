// Stand-in for the CAD host's civil assembly (Autodesk.Civil.Roadway.DatabaseServices.Assembly): the
// cross-section that a corridor sweeps, made of subassemblies.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Assembly : Entity
    {
    }
}
