// Stand-in for the CAD host's color enums (Autodesk.AutoCAD.Colors).
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByLayer = 192,
        ByBlock = 193,
        ByColor = 194,
        ByAci = 195,
        ByPen = 196,
        Foreground = 197,
        None = 200
    }
}
