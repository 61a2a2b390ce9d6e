// Stand-in for the CAD host's bubble window icons (Autodesk.AutoCAD.Windows.IconType).
namespace Autodesk.AutoCAD.Windows
{
    public enum IconType
    {
        None = 0,
        Information = 1,
    }
}
