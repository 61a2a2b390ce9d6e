// Stand-in for the civil layer's view of a drawing (Autodesk.Civil.ApplicationServices.CivilDocument):
// its settings and the ids of its civil objects.
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Roadway.DatabaseServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public sealed class CivilDocument
    {
        private static readonly ConditionalWeakTable<Database, CivilDocument> documents = new ConditionalWeakTable<Database, CivilDocument>();

        private CivilDocument(Database database)
        {
            Database = database;
        }

        internal Database Database { get; }
        public SettingsRoot Settings { get; } = new SettingsRoot();

        /// Whether the corridor section editor is showing a section view; the host's editor sets it.
        public bool IsCorridorSectionViewActive { get; set; }

        public static CivilDocument GetCivilDocument(Database database) => documents.GetValue(database, db => new CivilDocument(db));

        /// The drawing's COGO points, in drawing order.
        public ObjectIdCollection GetAllPointIds() => Ids<CogoPoint>();

        /// The drawing's intersections, in drawing order.
        public ObjectIdCollection GetIntersectionIds() => Ids<Intersection>();

        private ObjectIdCollection Ids<T>() where T : DBObject =>
            new ObjectIdCollection(Database.Objects.OfType<T>().Where(o => !o.IsErased).Select(o => o.ObjectId).ToArray());
    }
}
