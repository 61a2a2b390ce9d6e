// Stand-in for the CAD host's application object (Autodesk.AutoCAD.ApplicationServices.Application):
// the open documents of the host program, its main window, the WPF windows it shows, its bound
// collections and its help.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Autodesk.AutoCAD.Windows.Data.DataBindings UIBindings { get; } = new Autodesk.AutoCAD.Windows.Data.DataBindings();

        /// Shows a help topic; the command-line host names it on its output.
        public static void InvokeHelp(string helpFile, string helpTopic) =>
            System.Console.Out.WriteLine("Help: " + helpFile + (string.IsNullOrEmpty(helpTopic) ? "" : " " + helpTopic));
        public static Autodesk.AutoCAD.Windows.StatusBar StatusBar { get; } = new Autodesk.AutoCAD.Windows.StatusBar();

        public static Autodesk.AutoCAD.Windows.Window MainWindow => Core.Application.MainWindow;

        public static bool? ShowModalWindow(System.Windows.Window window) => window.ShowDialog();

        public static void ShowModelessWindow(System.Windows.Window window) => window.Show();
    }
}
