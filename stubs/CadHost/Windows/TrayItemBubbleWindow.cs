// Stand-in for the CAD host's status-bar bubble window (Autodesk.AutoCAD.Windows.TrayItemBubbleWindow).
using System;

namespace Autodesk.AutoCAD.Windows
{
    public class TrayItemBubbleWindow
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Text2 { get; set; }
        public IconType IconType { get; set; }
        internal bool Shown { get; set; }

        /// <summary>
        /// Empty data here; AutoCAD's version gives a close reason.
        /// </summary>
        public event EventHandler Closed;

        public void Close()
        {
            if (!Shown)
                return;
            Shown = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
