// Stand-in for the CAD host's core application object (Autodesk.AutoCAD.ApplicationServices.Core.Application):
// the same documents as Autodesk.AutoCAD.ApplicationServices.Application, the main window and the
// system variables. FILEDIA (1: file dialogs, 0: file names on the command line) is kept here;
// DBMOD is 1 while the active drawing has changes not yet saved, else 0.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
        {
            { "FILEDIA", (short)1 },
        };

        public static DocumentCollection DocumentManager => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;

        /// The console host has no window of its own: its handle is zero.
        public static Autodesk.AutoCAD.Windows.Window MainWindow { get; } = new Autodesk.AutoCAD.Windows.Window();

        public static object GetSystemVariable(string name)
        {
            if (string.Equals(name, "DBMOD", System.StringComparison.OrdinalIgnoreCase))
                return (short)(DocumentManager.MdiActiveDocument?.Database.IsModified == true ? 1 : 0);
            if (!variables.TryGetValue(name, out object value))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput, name);
            return value;
        }

        public static void SetSystemVariable(string name, object value)
        {
            if (!variables.ContainsKey(name))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput, name);
            variables[name] = value;
        }
    }
}
