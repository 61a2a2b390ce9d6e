// Stand-in for small enumerations of the CAD host's database API (Autodesk.AutoCAD.DatabaseServices).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1,
        ForNotify = 2
    }

    public enum DwgVersion
    {
        Current,
        Newest,
        MC0To0
    }
}
