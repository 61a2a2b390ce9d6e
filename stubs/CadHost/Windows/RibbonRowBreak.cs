// Stand-in for a row break in a ribbon row panel (Autodesk.Windows.RibbonRowBreak).
namespace Autodesk.Windows
{
    public class RibbonRowBreak : RibbonItem
    {
    }
}
