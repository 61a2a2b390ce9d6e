// Stand-in for a menu entry of the CAD host's ribbon (Autodesk.Windows.RibbonMenuItem): its text
// (bound to a source) and the command it runs.
using System.Windows.Data;
using System.Windows.Input;

namespace Autodesk.Windows
{
    public class RibbonMenuItem : RibbonItem
    {
        public BindingBase TextBinding { get; set; }
        public ICommand CommandHandler { get; set; }
    }
}
