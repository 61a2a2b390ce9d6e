// Stand-in for the event data of a command's start and end (Autodesk.AutoCAD.ApplicationServices.CommandEventArgs).
namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class CommandEventArgs : System.EventArgs
    {
        internal CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }

        /// The command's global name, as the host registered it.
        public string GlobalCommandName { get; }
    }
}
