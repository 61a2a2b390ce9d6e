// Stand-in for the CAD host's application services (Autodesk.AutoCAD.DatabaseServices.HostApplicationServices):
// the host program sets the working database to the active drawing's.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }
}
