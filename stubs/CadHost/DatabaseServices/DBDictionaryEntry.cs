// Stand-in for the CAD host's dictionary entry (Autodesk.AutoCAD.DatabaseServices.DBDictionaryEntry):
// a name and the id of its object.
using System.Collections;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }
        public ObjectId Value { get; }

        public static implicit operator DictionaryEntry(DBDictionaryEntry entry) => new DictionaryEntry(entry.Key, entry.Value);
    }
}
