// Stand-in for the CAD host's module loader (Autodesk.AutoCAD.Runtime.DynamicLinker). The stand-in
// has no native modules: loading one is refused, and ModuleLoadAborted tells the listeners.
namespace Autodesk.AutoCAD.Runtime
{
    public class DynamicLinker
    {
        public event ModuleLoadAbortedEventHandler ModuleLoadAborted;
        public event ModuleLoadedEventHandler ModuleLoaded;

        public bool LoadModule(string fileName, bool printErrors, bool loadAsApplication)
        {
            ModuleLoadAborted?.Invoke(this, new DynamicLinkerEventArgs(fileName));
            return false;
        }
    }
}
