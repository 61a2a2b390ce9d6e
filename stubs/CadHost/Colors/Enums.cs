// Stand-in for small enumerations of the CAD host's colour API (Autodesk.AutoCAD.Colors).
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByLayer = 192,
        ByBlock = 193,
        ByColor = 194,
        ByAci = 195,
        Foreground = 197
    }
}
