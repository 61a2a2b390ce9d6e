// Stand-in for the CAD host's document list (Autodesk.AutoCAD.ApplicationServices.DocumentCollection).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();
        private Document active;

        internal DocumentCollection() { }

        public int Count => documents.Count;

        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        public Document MdiActiveDocument
        {
            get => active;
            set
            {
                active = value;
                HostApplicationServices.WorkingDatabase = value?.Database;
                if (value != null)
                    DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        /// Opens the drawing file and makes it the active document.
        public Document Open(string fileName, bool forReadOnly)
        {
            // forReadOnly is ignored in this stub: the drawing is read and opened the same way
            // whatever its value, unlike AutoCAD, which opens the document read-only when it is
            // true.
            var db = new Database(false, true);
            db.ReadDwgFile(fileName, FileShare.ReadWrite, false, null);
            return Open(db, fileName);
        }

        public IEnumerator GetEnumerator() => documents.GetEnumerator();

        /// Opens a document on db and makes it the active one (the host program's start).
        internal Document Open(Database db, string name)
        {
            var doc = new Document(db, name);
            documents.Add(doc);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            if (active != null)
                DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs(active));
            MdiActiveDocument = doc;
            DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(doc));
            return doc;
        }

        internal void CloseAll()
        {
            foreach (Document doc in documents.ToList())
            {
                DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(doc));
                documents.Remove(doc);
            }
            MdiActiveDocument = null;
        }
    }
}
