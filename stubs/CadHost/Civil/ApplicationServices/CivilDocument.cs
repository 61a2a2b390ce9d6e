// Stand-in for the civil layer's drawing (Autodesk.Civil.ApplicationServices.CivilDocument): its
// styles, point groups, settings, surfaces and sites, read from the drawing's objects.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public sealed class CivilDocument
    {
        private readonly Database database;

        private CivilDocument(Database database) { this.database = database; }

        internal Database Database => database;

        public static CivilDocument GetCivilDocument(Database database) => new CivilDocument(database);

        public StylesRoot Styles => new StylesRoot(database);
        public PointGroupCollection PointGroups => new PointGroupCollection(database);
        public SettingsRoot Settings => new SettingsRoot();

        public ObjectIdCollection GetSurfaceIds() => Ids<Autodesk.Civil.DatabaseServices.Surface>();
        public ObjectIdCollection GetSiteIds() => Ids<Site>();

        private ObjectIdCollection Ids<T>() where T : DBObject =>
            new ObjectIdCollection(database.Objects.OfType<T>().Where(o => !o.IsErased).Select(o => o.ObjectId).ToArray());
    }
}
