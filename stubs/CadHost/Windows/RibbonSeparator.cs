// Stand-in for a ribbon separator (Autodesk.Windows.RibbonSeparator).
namespace Autodesk.Windows
{
    public class RibbonSeparator : RibbonItem
    {
    }
}
