// Stand-in for the civil layer's label style collection (Autodesk.Civil.DatabaseServices.Styles.LabelStyleCollection):
// the label styles filed under one path.
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelStyleCollection : StyleCollectionBase
    {
        internal LabelStyleCollection(Database database, string path)
            : base(database, s => s is LabelStyle label && string.Equals(label.Collection, path, StringComparison.OrdinalIgnoreCase))
        {
        }
    }
}
