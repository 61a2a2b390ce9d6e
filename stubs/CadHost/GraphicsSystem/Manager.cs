// Stand-in for the CAD host's graphics system of a document (Autodesk.AutoCAD.GraphicsSystem.Manager).
// The command-line host has no window, so its display has no size.
using System.Drawing;

namespace Autodesk.AutoCAD.GraphicsSystem
{
    public class Manager
    {
        internal Manager() { }

        public Size DeviceIndependentDisplaySize => Size.Empty;
    }
}
