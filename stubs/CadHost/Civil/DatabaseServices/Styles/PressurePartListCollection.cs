// Stand-in for the civil layer's collection of PressurePartList objects (Autodesk.Civil.DatabaseServices.Styles.PressurePartListCollection).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class PressurePartListCollection : StyleCollectionBase
    {
        internal PressurePartListCollection(Database database) : base(database, o => o is PressurePartList) { }
    }
}
