// Stand-in for a ribbon button (Autodesk.Windows.RibbonButton): pressing it runs its command handler.
namespace Autodesk.Windows
{
    public class RibbonButton : RibbonItem
    {
        public System.Windows.Controls.Orientation Orientation { get; set; }
        public System.Windows.Input.ICommand CommandHandler { get; set; }
    }
}
