// Stand-in for the CAD host's application services (Autodesk.AutoCAD.DatabaseServices.HostApplicationServices):
// the host program sets the working database to the active drawing's; the host's registry root.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }

        public static HostApplicationServices Current { get; } = new HostServices();

        /// The host's key under HKEY_LOCAL_MACHINE in the registry file (see Runtime.Registry), with
        /// its language suffix.
        public string MachineRegistryProductRootKey => @"Software\CadHost\R1.0\CADHOST-0001:409";

        private sealed class HostServices : HostApplicationServices { }
    }
}
