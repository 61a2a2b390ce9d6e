// Stand-in for the civil layer's named style (Autodesk.Civil.DatabaseServices.Styles.StyleBase).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class StyleBase : DBObject
    {
        public string Name { get; set; }
    }
}
