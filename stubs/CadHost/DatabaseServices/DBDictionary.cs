// Stand-in for the CAD host's dictionary (Autodesk.AutoCAD.DatabaseServices.DBDictionary): named
// entries, each an object the dictionary owns. In the drawing file the entries are the objects
// whose owner= is the dictionary, in order, and Names holds their names in the same order. A
// dictionary owned by an object other than a dictionary is that object's extension dictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        private readonly List<DBObject> entries = new List<DBObject>();

        public List<string> Names { get; set; } = new List<string>();

        /// The entry of that name, case aside.
        public ObjectId GetAt(string entryName)
        {
            foreach (DBDictionaryEntry entry in Entries())
            {
                if (string.Equals(entry.Key, entryName, StringComparison.OrdinalIgnoreCase))
                    return entry.Value;
            }
            throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.KeyNotFound, entryName);
        }

        public IEnumerator<DBDictionaryEntry> GetEnumerator() => Entries().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override void Own(DBObject child)
        {
            base.Own(child);
            entries.Add(child);
        }

        private IEnumerable<DBDictionaryEntry> Entries()
        {
            for (int i = 0; i < entries.Count && i < Names.Count; i++)
            {
                if (!entries[i].IsErased)
                    yield return new DBDictionaryEntry(Names[i], entries[i].ObjectId);
            }
        }
    }
}
