// Stand-in for a ribbon panel's contents (Autodesk.Windows.RibbonPanelSource).
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonPanelSource
    {
        public string Title { get; set; }
        public Collection<RibbonItem> Items { get; } = new Collection<RibbonItem>();
    }
}
