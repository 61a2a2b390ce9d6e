// Stand-in for the CAD host's ribbon (Autodesk.Windows.RibbonControl): its tabs and the one shown.
using System.Collections.ObjectModel;
using System.Linq;

namespace Autodesk.Windows
{
    public class RibbonControl
    {
        public Collection<RibbonTab> Tabs { get; } = new Collection<RibbonTab>();
        public RibbonTab ActiveTab { get; set; }

        /// The tab with this id; null when the ribbon has none.
        public RibbonTab FindTab(string id) => Tabs.FirstOrDefault(t => t.Id == id);
    }
}
