// Stand-in for the CAD host's civil pipe network (Autodesk.Civil.DatabaseServices.Network), which
// parts name as theirs.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Network : Entity
    {
    }
}
