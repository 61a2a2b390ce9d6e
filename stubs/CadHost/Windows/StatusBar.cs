// Stand-in for the CAD host's status bar (Autodesk.AutoCAD.Windows.StatusBar): its tray items.
namespace Autodesk.AutoCAD.Windows
{
    public class StatusBar
    {
        internal StatusBar() { }

        public TrayItemCollection TrayItems { get; } = new TrayItemCollection();

        public void Update() { }
    }
}
