// Stand-in for the CAD host's status-bar tray items (Autodesk.AutoCAD.Windows.TrayItemCollection).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Windows
{
    public class TrayItemCollection : Collection<TrayItem>
    {
        internal TrayItemCollection() { }
    }
}
