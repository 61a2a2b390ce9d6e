// Stand-in for the CAD host's ribbon manager (Autodesk.Windows.ComponentManager). The command-line
// host has no ribbon: Ribbon stays null and ItemInitialized is never raised.
using System;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; internal set; }

        public static event EventHandler<RibbonItemEventArgs> ItemInitialized;
    }
}
