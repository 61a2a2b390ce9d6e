// Stand-in for the civil layer's drawing (Autodesk.Civil.ApplicationServices.CivilDocument): its
// styles, point groups, settings, surfaces, sites, COGO points and intersections, read from the
// drawing's objects. A drawing has one, so that its settings stay while it is open.
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Roadway.DatabaseServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public sealed class CivilDocument
    {
        private static readonly ConditionalWeakTable<Database, CivilDocument> documents = new ConditionalWeakTable<Database, CivilDocument>();
        private readonly Database database;

        private CivilDocument(Database database) { this.database = database; }

        internal Database Database => database;

        public static CivilDocument GetCivilDocument(Database database) => documents.GetValue(database, db => new CivilDocument(db));

        public StylesRoot Styles => new StylesRoot(database);
        public PointGroupCollection PointGroups => new PointGroupCollection(database);
        public SettingsRoot Settings { get; } = new SettingsRoot();

        /// Whether the corridor section editor is showing a section view: the host has no such editor.
        public bool IsCorridorSectionViewActive { get; }

        public ObjectIdCollection GetSurfaceIds() => Ids<Autodesk.Civil.DatabaseServices.Surface>();
        public ObjectIdCollection GetSiteIds() => Ids<Site>();

        /// The drawing's COGO points, in drawing order.
        public ObjectIdCollection GetAllPointIds() => Ids<CogoPoint>();

        /// The drawing's intersections, in drawing order.
        public ObjectIdCollection GetIntersectionIds() => Ids<Intersection>();

        private ObjectIdCollection Ids<T>() where T : DBObject =>
            new ObjectIdCollection(database.Objects.OfType<T>().Where(o => !o.IsErased).Select(o => o.ObjectId).ToArray());
    }
}
