// Stand-in for the civil layer's display settings of a style component (Autodesk.Civil.DatabaseServices.Styles.DisplayStyle).
using Autodesk.AutoCAD.Colors;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class DisplayStyle
    {
        public string Layer { get; set; }
        public Color Color { get; set; }
    }
}
