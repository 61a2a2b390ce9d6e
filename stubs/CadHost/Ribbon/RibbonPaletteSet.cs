// Stand-in for the CAD host's ribbon palette (Autodesk.AutoCAD.Ribbon.RibbonPaletteSet): the ribbon, where
// it is docked, and the notice of contextual tabs shown for a selection (which the command-line host,
// drawing no ribbon, never shows).
using System;
using Autodesk.Internal.Windows;
using Autodesk.Windows;

namespace Autodesk.AutoCAD.Ribbon
{
    public class RibbonPaletteSet : Autodesk.AutoCAD.Windows.PaletteSet
    {
        internal RibbonPaletteSet() : base("Ribbon", "RIBBON", Guid.Empty) { }

        public RibbonControl RibbonControl { get; } = new RibbonControl();
        public RibbonDock DockState { get; set; } = RibbonDock.Top;

        public event EventHandler<ContextualTabEventArgs> ContextualTabDisplayed;
    }
}
