// Stand-in for the CAD host's ribbon services (Autodesk.AutoCAD.Ribbon.RibbonServices): the host's ribbon
// palette, which the command-line host makes only when asked (as its RIBBON command would).
using System;

namespace Autodesk.AutoCAD.Ribbon
{
    public static class RibbonServices
    {
        public static RibbonPaletteSet RibbonPaletteSet { get; private set; }

        public static event EventHandler RibbonPaletteSetCreated;

        /// Makes the ribbon palette once, and tells RibbonPaletteSetCreated.
        public static RibbonPaletteSet CreateRibbonPaletteSet()
        {
            if (RibbonPaletteSet == null)
            {
                RibbonPaletteSet = new RibbonPaletteSet();
                RibbonPaletteSetCreated?.Invoke(null, EventArgs.Empty);
            }
            return RibbonPaletteSet;
        }
    }
}
