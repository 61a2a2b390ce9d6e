// Stand-in for a window of the CAD host (Autodesk.AutoCAD.Windows.Window): its native handle.
using System;

namespace Autodesk.AutoCAD.Windows
{
    public class Window
    {
        public IntPtr Handle { get; }
    }
}
