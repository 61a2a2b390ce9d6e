// Stand-in for the CAD host's system objects (Autodesk.AutoCAD.Runtime.SystemObjects).
namespace Autodesk.AutoCAD.Runtime
{
    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }
}
