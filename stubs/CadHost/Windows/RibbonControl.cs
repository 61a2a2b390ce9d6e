// Stand-in for the CAD host's ribbon (Autodesk.Windows.RibbonControl): its tabs.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonControl
    {
        public Collection<RibbonTab> Tabs { get; } = new Collection<RibbonTab>();
    }
}
