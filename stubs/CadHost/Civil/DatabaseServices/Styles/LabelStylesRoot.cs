// Stand-in for the civil layer's label-style tree (Autodesk.Civil.DatabaseServices.Styles.LabelStylesRoot).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class LabelStylesRoot
    {
        private readonly Database database;

        internal LabelStylesRoot(Database database) { this.database = database; }

        /// <summary>
        /// Only the alignment branch is given here; Civil 3D's root also holds label styles of
        /// other object kinds.
        /// </summary>
        public AlignmentLabelStylesRoot AlignmentLabelStyles => new AlignmentLabelStylesRoot(database);
    }
}
