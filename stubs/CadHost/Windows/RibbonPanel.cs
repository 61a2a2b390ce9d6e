// Stand-in for a ribbon panel (Autodesk.Windows.RibbonPanel), shown from its source.
namespace Autodesk.Windows
{
    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
    }
}
