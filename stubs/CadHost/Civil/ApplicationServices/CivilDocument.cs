// Stand-in for the civil layer's drawing (Autodesk.Civil.ApplicationServices.CivilDocument): its
// styles and point groups, read from the drawing's objects.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace Autodesk.Civil.ApplicationServices
{
    public sealed class CivilDocument
    {
        private readonly Database database;

        private CivilDocument(Database database) { this.database = database; }

        public static CivilDocument GetCivilDocument(Database database) => new CivilDocument(database);

        public StylesRoot Styles => new StylesRoot(database);
        public PointGroupCollection PointGroups => new PointGroupCollection(database);
    }
}
