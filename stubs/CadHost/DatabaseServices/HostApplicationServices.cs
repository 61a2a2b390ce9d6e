// Stand-in for the CAD host's application services (Autodesk.AutoCAD.DatabaseServices.HostApplicationServices):
// the host program sets the working database to the active drawing's. A program that uses the
// database as a library gives its own subclass to RuntimeSystem.Initialize.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }

        /// The services given to RuntimeSystem.Initialize, if any.
        internal static HostApplicationServices Current { get; set; }

        /// The full path of a support file the database needs, or null.
        public virtual string FindFile(string fileName, Database database, FindFileHint hint) => null;

        /// The registry key under which the host's settings live.
        public virtual string RegistryProductRootKey => string.Empty;
    }
}
