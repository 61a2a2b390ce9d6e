// Stand-in for the CAD host's internal utilities (Autodesk.AutoCAD.Internal.Utils): running a command
// string as if typed.
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// Queues cmd on the active drawing's command line; in a menu macro "^C" stands for Ctrl+C.
        public static void Do_Cmd(string cmd, bool restoreSelection, bool menuMacro, bool noEcho)
        {
            if (menuMacro)
                cmd = cmd.Replace("^C", "\u0003");
            Application.DocumentManager.MdiActiveDocument?.SendStringToExecute(cmd, true, false, !noEcho);
        }
    }
}
