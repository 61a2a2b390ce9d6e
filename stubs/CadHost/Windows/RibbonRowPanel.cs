// Stand-in for a ribbon row panel (Autodesk.Windows.RibbonRowPanel): items laid out in rows.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonRowPanel : RibbonItem
    {
        public Collection<RibbonItem> Items { get; } = new Collection<RibbonItem>();
    }
}
