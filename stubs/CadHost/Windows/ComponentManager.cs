// Stand-in for the CAD host's UI component manager (Autodesk.Windows.ComponentManager): the
// notification (InfoCenter) toolbar and its balloon palette.
using Autodesk.Private.InfoCenter;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static InfoCenterToolBar InfoCenterToolBar { get; } = new InfoCenterToolBar();

        public static PaletteMgr InfoCenterPaletteManager { get; } = new PaletteMgr();
    }
}
