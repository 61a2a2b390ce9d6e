// Stand-in for the ribbon's item event data (Autodesk.Windows.RibbonItemEventArgs).
using System;

namespace Autodesk.Windows
{
    public class RibbonItemEventArgs : EventArgs
    {
    }
}
