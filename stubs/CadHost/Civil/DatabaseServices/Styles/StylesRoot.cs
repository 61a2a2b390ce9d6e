// Stand-in for the civil layer's styles of a drawing (Autodesk.Civil.DatabaseServices.Styles.StylesRoot).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class StylesRoot
    {
        internal StylesRoot(Database database) { Database = database; }

        internal Database Database { get; }

        public StyleCollectionBase AlignmentStyles => new StyleCollectionBase(Database, s => s is AlignmentStyle);
        public StyleCollectionBase ProfileStyles => new StyleCollectionBase(Database, s => s is ProfileStyle);
        public StyleCollectionBase ProfileViewStyles => new StyleCollectionBase(Database, s => s is ProfileViewStyle);
        public StyleCollectionBase ProfileViewBandSetStyles => new StyleCollectionBase(Database, s => s is ProfileViewBandSetStyle);
        public LabelSetStylesRoot LabelSetStyles => new LabelSetStylesRoot(Database);
    }
}
