// Stand-in for the CAD host's plug-in entry interface (Autodesk.AutoCAD.Runtime.IExtensionApplication):
// the host program calls Initialize after loading the plug-in and Terminate when it exits.
namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}
