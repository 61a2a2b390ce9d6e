// Stand-in for the civil layer's style base (Autodesk.Civil.DatabaseServices.Styles.StyleBase): a
// named object of the drawing.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class StyleBase : DBObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
