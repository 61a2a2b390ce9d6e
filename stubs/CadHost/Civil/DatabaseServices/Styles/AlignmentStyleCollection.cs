// Stand-in for the civil layer's collection of AlignmentStyle objects (Autodesk.Civil.DatabaseServices.Styles.AlignmentStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class AlignmentStyleCollection : StyleCollectionBase
    {
        internal AlignmentStyleCollection(Database database) : base(database, o => o is AlignmentStyle) { }
    }
}
