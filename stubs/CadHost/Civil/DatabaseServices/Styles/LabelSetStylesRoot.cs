// Stand-in for the civil layer's label set styles (Autodesk.Civil.DatabaseServices.Styles.LabelSetStylesRoot).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class LabelSetStylesRoot
    {
        private readonly Database database;

        internal LabelSetStylesRoot(Database database) { this.database = database; }

        public AlignmentLabelSetStyleCollection AlignmentLabelSetStyles => new AlignmentLabelSetStyleCollection(database);
        public ProfileLabelSetStyleCollection ProfileLabelSetStyles => new ProfileLabelSetStyleCollection(database);
    }
}
