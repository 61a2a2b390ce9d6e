// Stand-in for the CAD host's open drawing (Autodesk.AutoCAD.ApplicationServices.Document): its
// database, its editor, and the command line it queues text to.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class Document
    {
        internal Document(Database database, string name)
        {
            Database = database;
            Name = name;
            Editor = new Editor(this);
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }

        /// Queues text for the command line, run as typed once the current command ends (a space or
        /// a line break ends each input).
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            CadHost.Host.CommandLine.Send(command);
        }
    }
}
