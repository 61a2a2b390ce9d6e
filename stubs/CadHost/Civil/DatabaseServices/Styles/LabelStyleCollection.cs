// Stand-in for a collection of civil label styles (Autodesk.Civil.DatabaseServices.Styles.LabelStyleCollection):
// the label styles whose Collection is its name.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class LabelStyleCollection : StyleCollectionBase
    {
        internal LabelStyleCollection(Database database, string name)
            : base(database, o => o is LabelStyle style && style.Collection == name) { }
    }
}
