// Stand-in for the civil layer's collection of ProfileViewBandSetStyle objects (Autodesk.Civil.DatabaseServices.Styles.ProfileViewBandSetStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class ProfileViewBandSetStyleCollection : StyleCollectionBase
    {
        internal ProfileViewBandSetStyleCollection(Database database) : base(database, o => o is ProfileViewBandSetStyle) { }
    }
}
