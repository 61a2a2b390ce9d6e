// Stand-in for the CAD host's civil view frame group (Autodesk.Civil.Land.DatabaseServices.ViewFrameGroup):
// the view frames and match lines of a plan production run.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class ViewFrameGroup : Entity
    {
    }
}
