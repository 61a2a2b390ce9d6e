// Stand-in for the CAD host's application object (Autodesk.AutoCAD.ApplicationServices.Application):
// the open documents of the host program, its main window, and the WPF windows it shows.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Autodesk.AutoCAD.Windows.StatusBar StatusBar { get; } = new Autodesk.AutoCAD.Windows.StatusBar();

        public static Autodesk.AutoCAD.Windows.Window MainWindow => Core.Application.MainWindow;

        public static bool? ShowModalWindow(System.Windows.Window window) => window.ShowDialog();

        public static void ShowModelessWindow(System.Windows.Window window) => window.Show();
    }
}
