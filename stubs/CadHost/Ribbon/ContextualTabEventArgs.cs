// Stand-in for the CAD host's notice of contextual tabs shown (Autodesk.AutoCAD.Ribbon.ContextualTabEventArgs).
using System;
using System.Collections.Generic;
using Autodesk.Windows;

namespace Autodesk.AutoCAD.Ribbon
{
    public class ContextualTabEventArgs : EventArgs
    {
        public IList<RibbonTab> DisplayedTabs { get; }
    }
}
