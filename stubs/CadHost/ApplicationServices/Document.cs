// Stand-in for the CAD host's open drawing (Autodesk.AutoCAD.ApplicationServices.Document): its
// database, its editor, the command line it queues text to, and the events of its commands.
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
        public TransactionManager TransactionManager => Database.TransactionManager;
        public string Name { get; }
        public Autodesk.AutoCAD.GraphicsSystem.Manager GraphicsManager { get; } = new Autodesk.AutoCAD.GraphicsSystem.Manager();

        /// The host runs one command at a time, so the lock only marks the span.
        public DocumentLock LockDocument() => new DocumentLock(this);

        /// Queues text for the command line, run as typed once the current command ends (a space or
        /// a line break ends each input).
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            CadHost.Host.CommandLine.Send(command);
        }

        /// Raised when a command returns, when a prompt of the host's own commands is cancelled, and
        /// when a command throws.
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;

        internal void RaiseCommandEnded(string globalName) => CommandEnded?.Invoke(this, new CommandEventArgs(globalName));
        internal void RaiseCommandCancelled(string globalName) => CommandCancelled?.Invoke(this, new CommandEventArgs(globalName));
        internal void RaiseCommandFailed(string globalName) => CommandFailed?.Invoke(this, new CommandEventArgs(globalName));
    }
}
