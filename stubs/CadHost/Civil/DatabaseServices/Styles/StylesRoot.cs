// Stand-in for the civil layer's style tree (Autodesk.Civil.DatabaseServices.Styles.StylesRoot).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class StylesRoot
    {
        private readonly Database database;

        internal StylesRoot(Database database) { this.database = database; }

        internal Database Database => database;

        public AlignmentStyleCollection AlignmentStyles => new AlignmentStyleCollection(database);
        public ProfileStyleCollection ProfileStyles => new ProfileStyleCollection(database);
        public ProfileViewStyleCollection ProfileViewStyles => new ProfileViewStyleCollection(database);
        public ProfileViewBandSetStyleCollection ProfileViewBandSetStyles => new ProfileViewBandSetStyleCollection(database);
        public LabelSetStylesRoot LabelSetStyles => new LabelSetStylesRoot(database);
        public LabelStylesRoot LabelStyles => new LabelStylesRoot(database);
        public PointStyleCollection PointStyles => new PointStyleCollection(database);
    }
}
