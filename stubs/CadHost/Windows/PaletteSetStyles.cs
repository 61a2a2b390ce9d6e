// Stand-in for the CAD host's palette set styles (Autodesk.AutoCAD.Windows.PaletteSetStyles).
using System;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2,
        ShowAutoHideButton = 4,
        ShowCloseButton = 8,
    }
}
