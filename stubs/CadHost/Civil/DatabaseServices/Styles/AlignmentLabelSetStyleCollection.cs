// Stand-in for the civil layer's collection of AlignmentLabelSetStyle objects (Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class AlignmentLabelSetStyleCollection : StyleCollectionBase
    {
        internal AlignmentLabelSetStyleCollection(Database database) : base(database, o => o is AlignmentLabelSetStyle) { }
    }
}
