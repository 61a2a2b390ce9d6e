// Stand-in for the CAD host's architecture layer: the note attached to an object (a TextNote the
// object owns; owner= in the drawing file).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class TextNote : DBObject
    {
        public string Note { get; set; }

        /// <summary>The text of the object's note; empty when it has none.</summary>
        public static string GetStandardNote(DBObject obj)
        {
            TextNote note = obj.Database == null ? null :
                obj.Database.Objects.OfType<TextNote>().FirstOrDefault(n => !n.IsErased && n.OwnerId == obj.ObjectId);
            return note == null || note.Note == null ? string.Empty : note.Note;
        }
    }
}
