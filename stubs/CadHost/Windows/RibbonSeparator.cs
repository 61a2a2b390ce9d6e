// Stand-in for a separator line in the CAD host's ribbon and menus (Autodesk.Windows.RibbonSeparator).
namespace Autodesk.Windows
{
    public class RibbonSeparator : RibbonItem
    {
    }
}
