// Stand-in for the CAD host's architecture layer: the display system of a drawing. The command-line
// host has one viewport, which shows the drawing's first display configuration.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplayRepresentationManager
    {
        private readonly Database database;

        public DisplayRepresentationManager(Database database) { this.database = database; }

        public Autodesk.AutoCAD.DatabaseServices.ObjectId DisplayConfigurationIdForCurrentViewport =>
            database.Objects.OfType<DisplayConfiguration>().FirstOrDefault(c => !c.IsErased)?.ObjectId ?? Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;

        /// The dictionary that holds the drawing's display representations by name; null when it has none.
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId GetDisplayRepresentationsDictionary(Database database) =>
            database.Objects.OfType<DBDictionary>().FirstOrDefault(d => !d.IsErased
                && d.Cast<DBDictionaryEntry>().Any(e => e.Value.GetObject(OpenMode.ForRead) is DisplayRepresentation))?.ObjectId ?? Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
    }
}
