// Stand-in for the CAD host's core application object (Autodesk.AutoCAD.ApplicationServices.Core.Application):
// the same documents as Autodesk.AutoCAD.ApplicationServices.Application.
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
    }
}
