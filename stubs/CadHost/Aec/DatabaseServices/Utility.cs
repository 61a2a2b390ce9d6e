// Stand-in for the CAD host's architecture layer: utilities for drawing entities.
using System.Collections.Specialized;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public static class Utility
    {
        /// The names of the drawing's wall endcap styles, in drawing order.
        public static StringCollection GetAvailableWallEndcapStyleNames(Database db) =>
            Names(db.Objects.OfType<Autodesk.Aec.Arch.DatabaseServices.WallEndcapStyle>());

        /// The names of the drawing's opening endcap styles, in drawing order.
        public static StringCollection GetAvailableOpeningEndcapStyleNames(Database db) =>
            Names(db.Objects.OfType<Autodesk.Aec.Arch.DatabaseServices.OpeningEndcapStyle>());

        private static StringCollection Names(System.Collections.Generic.IEnumerable<DictionaryRecord> styles)
        {
            var names = new StringCollection();
            names.AddRange(styles.Where(s => !s.IsErased).Select(s => s.Name).ToArray());
            return names;
        }
    }
}
