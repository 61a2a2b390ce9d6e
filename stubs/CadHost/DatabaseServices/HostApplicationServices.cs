// Stand-in for the CAD host's application services (Autodesk.AutoCAD.DatabaseServices.HostApplicationServices):
// the host program sets the working database to the active drawing's. A program that uses the
// database as a library gives its own subclass to RuntimeSystem.Initialize; otherwise the services
// are the host program's own, with its registry root.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class HostApplicationServices
    {
        private static readonly HostApplicationServices hostProgram = new HostServices();
        private static HostApplicationServices current;

        public static Database WorkingDatabase { get; set; }

        /// The services given to RuntimeSystem.Initialize, else the host program's own.
        public static HostApplicationServices Current
        {
            get => current ?? hostProgram;
            internal set => current = value;
        }

        /// The full path of a support file the database needs, or null.
        public virtual string FindFile(string fileName, Database database, FindFileHint hint) => null;

        /// The registry key under which the host's settings live.
        public virtual string RegistryProductRootKey => string.Empty;

        /// The host's key under HKEY_LOCAL_MACHINE in the registry file (see Runtime.Registry), with
        /// its language suffix.
        public virtual string MachineRegistryProductRootKey => @"Software\CadHost\R1.0\CADHOST-0001:409";

        private sealed class HostServices : HostApplicationServices { }
    }
}
