// Stand-in for the civil layer's style tree (Autodesk.Civil.DatabaseServices.Styles.StylesRoot).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class StylesRoot
    {
        private readonly Database database;

        internal StylesRoot(Database database) { this.database = database; }

        public LabelStylesRoot LabelStyles => new LabelStylesRoot(database);
        public PointStyleCollection PointStyles => new PointStyleCollection(database);
    }
}
