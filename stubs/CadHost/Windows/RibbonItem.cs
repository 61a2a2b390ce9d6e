// Stand-in for an item of the CAD host's ribbon and menus (Autodesk.Windows.RibbonItem).
namespace Autodesk.Windows
{
    public class RibbonItem
    {
    }
}
