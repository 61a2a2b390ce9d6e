// Stand-in for the CAD host's UI component manager (Autodesk.Windows.ComponentManager). The
// command-line host has no ribbon: Ribbon stays null and ItemInitialized is never raised. It has
// the notification (InfoCenter) toolbar and its balloon palette.
using System;
using Autodesk.Private.InfoCenter;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; internal set; }

        public static event EventHandler<RibbonItemEventArgs> ItemInitialized;

        public static InfoCenterToolBar InfoCenterToolBar { get; } = new InfoCenterToolBar();

        public static PaletteMgr InfoCenterPaletteManager { get; } = new PaletteMgr();
    }
}
