// Stand-in for the CAD host's usage log (Autodesk.AutoCAD.Internal.CipUtils), which records what ribbon
// items run for the host's maker; the stand-in sends nothing anywhere.
namespace Autodesk.AutoCAD.Internal
{
    public class CipUtils
    {
        private static readonly CipUtils instance = new CipUtils();

        private CipUtils() { }

        public static CipUtils Instance() => instance;

        public void LogRibbonItemCommandExecute(string macro, string tabName, string panelName, bool menuMacro, int location)
        {
        }
    }
}
