// Stand-in for the civil layer's collection of ProfileViewStyle objects (Autodesk.Civil.DatabaseServices.Styles.ProfileViewStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class ProfileViewStyleCollection : StyleCollectionBase
    {
        internal ProfileViewStyleCollection(Database database) : base(database, o => o is ProfileViewStyle) { }
    }
}
