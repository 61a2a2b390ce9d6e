// Stand-in for the civil layer's alignment label styles (Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelStylesRoot).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class AlignmentLabelStylesRoot
    {
        private readonly Database database;

        internal AlignmentLabelStylesRoot(Database database) { this.database = database; }

        /// <summary>
        /// Holds only the label styles whose Collection is the bare name StationOffsetLabelStyles.
        /// Civil 3D's root also has collections for other alignment label kinds.
        /// </summary>
        public LabelStyleCollection StationOffsetLabelStyles => new LabelStyleCollection(database, nameof(StationOffsetLabelStyles));
    }
}
