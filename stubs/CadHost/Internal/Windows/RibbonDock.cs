// Stand-in for where the CAD host's ribbon palette is docked (Autodesk.Internal.Windows.RibbonDock).
namespace Autodesk.Internal.Windows
{
    public enum RibbonDock
    {
        Floating,
        Left,
        Right,
        Top,
        Bottom
    }
}
