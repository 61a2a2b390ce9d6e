// Stand-in for a ribbon item (Autodesk.Windows.RibbonItem). Its images are WPF image sources.
namespace Autodesk.Windows
{
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool ShowText { get; set; }
        public bool ShowImage { get; set; }
        public System.Windows.Media.ImageSource Image { get; set; }
        public System.Windows.Media.ImageSource LargeImage { get; set; }
        public RibbonItemSize Size { get; set; }
        public bool IsEnabled { get; set; } = true;
    }
}
