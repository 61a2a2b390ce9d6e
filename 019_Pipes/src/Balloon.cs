using Autodesk.AutoCAD.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Pipes
{
    /// <summary>
    /// Globos de la barra de estado. Each balloon shows on a tray item of its own, which leaves the
    /// status bar when the balloon closes; a new balloon closes the one before.
    /// </summary>
    class Balloon
    {
        private TrayItem trayItem;
        private TrayItemBubbleWindow bubble;

        public void StatusBarBalloon(string text)
        {
            Show("Pelnonix", text);
        }

        public void StatusBarBalloon2lines(string title, string text)
        {
            Show(title, text);
        }

        public void CloseBarBalloon()
        {
            if (bubble != null)
            {
                bubble.Close();
            }
        }

        private void Show(string title, string text)
        {
            CloseBarBalloon();
            TrayItem item = new TrayItem();
            item.ToolTipText = "Pelnonix";
            item.Visible = true;
            Application.StatusBar.TrayItems.Add(item);
            Application.StatusBar.Update();

            TrayItemBubbleWindow window = new TrayItemBubbleWindow();
            window.Title = title;
            window.Text = text;
            window.IconType = IconType.Information;
            window.Closed += (s, e) =>
            {
                Application.StatusBar.TrayItems.Remove(item);
                Application.StatusBar.Update();
            };
            trayItem = item;
            bubble = window;
            item.ShowBubbleWindow(window);
        }
    }
}
