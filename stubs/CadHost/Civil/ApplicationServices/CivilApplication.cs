// Stand-in for the civil layer's application object (Autodesk.Civil.ApplicationServices.CivilApplication).
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        public static CivilDocument ActiveDocument =>
            Application.DocumentManager.MdiActiveDocument == null ? null
                : CivilDocument.GetCivilDocument(Application.DocumentManager.MdiActiveDocument.Database);
    }
}
