// Stand-in for the civil point styles (Autodesk.Civil.DatabaseServices.Styles.PointStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class PointStyleCollection : StyleCollectionBase
    {
        internal PointStyleCollection(Database database) : base(database, o => o is PointStyle) { }
    }
}
