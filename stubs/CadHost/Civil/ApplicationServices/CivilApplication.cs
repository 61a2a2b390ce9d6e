// Stand-in for the civil layer of the CAD host (Autodesk.Civil.ApplicationServices.CivilApplication):
// the civil view of the active drawing.
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.Civil.ApplicationServices
{
    public sealed class CivilApplication
    {
        public static CivilDocument ActiveDocument => CivilDocument.GetCivilDocument(Application.DocumentManager.MdiActiveDocument.Database);
    }
}
