// Stand-in for the CAD host's application object (Autodesk.AutoCAD.ApplicationServices.Application):
// the open documents of the host program.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
