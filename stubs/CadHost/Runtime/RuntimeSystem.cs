// Stand-in for the CAD host's runtime start-up (Autodesk.AutoCAD.Runtime.RuntimeSystem), which a
// program that uses the drawing database as a library calls with its own host services.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    public static class RuntimeSystem
    {
        public static void Initialize(HostApplicationServices services, int languageId)
        {
            HostApplicationServices.Current = services;
        }

        public static void Terminate()
        {
            HostApplicationServices.Current = null;
        }
    }
}
