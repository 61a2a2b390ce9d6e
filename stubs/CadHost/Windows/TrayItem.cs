// Stand-in for the CAD host's status-bar tray item (Autodesk.AutoCAD.Windows.TrayItem): its bubble
// window is written to standard output, as the command-line host shows it.
using System;

namespace Autodesk.AutoCAD.Windows
{
    public class TrayItem
    {
        public string ToolTipText { get; set; }
        public bool Visible { get; set; }

        public void ShowBubbleWindow(TrayItemBubbleWindow bubble)
        {
            bubble.Shown = true;
            Console.Out.WriteLine("[" + bubble.Title + "] " + bubble.Text + (string.IsNullOrEmpty(bubble.Text2) ? "" : " " + bubble.Text2));
            Console.Out.Flush();
        }
    }
}
