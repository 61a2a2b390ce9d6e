// Stand-in for the civil layer's view of a drawing (Autodesk.Civil.ApplicationServices.CivilDocument):
// its styles, settings, surfaces and sites.
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public sealed class CivilDocument
    {
        private static readonly ConditionalWeakTable<Database, CivilDocument> documents = new ConditionalWeakTable<Database, CivilDocument>();

        private CivilDocument(Database database)
        {
            Database = database;
            Styles = new StylesRoot(database);
        }

        internal Database Database { get; }
        public StylesRoot Styles { get; }
        public SettingsRoot Settings { get; } = new SettingsRoot();

        public static CivilDocument GetCivilDocument(Database database) => documents.GetValue(database, db => new CivilDocument(db));

        public ObjectIdCollection GetSurfaceIds() => Ids<Surface>();
        public ObjectIdCollection GetSiteIds() => Ids<Site>();

        private ObjectIdCollection Ids<T>() where T : DBObject =>
            new ObjectIdCollection(Database.Objects.OfType<T>().Where(o => !o.IsErased).Select(o => o.ObjectId).ToArray());
    }
}
