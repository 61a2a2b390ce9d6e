// Stand-in for the civil layer's collection of ProfileLabelSetStyle objects (Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class ProfileLabelSetStyleCollection : StyleCollectionBase
    {
        internal ProfileLabelSetStyleCollection(Database database) : base(database, o => o is ProfileLabelSetStyle) { }
    }
}
