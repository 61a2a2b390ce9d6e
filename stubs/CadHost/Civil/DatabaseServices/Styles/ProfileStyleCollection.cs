// Stand-in for the civil layer's collection of ProfileStyle objects (Autodesk.Civil.DatabaseServices.Styles.ProfileStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class ProfileStyleCollection : StyleCollectionBase
    {
        internal ProfileStyleCollection(Database database) : base(database, o => o is ProfileStyle) { }
    }
}
