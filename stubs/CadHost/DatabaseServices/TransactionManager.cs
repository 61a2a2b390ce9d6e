// Stand-in for the CAD host's transaction manager (Autodesk.AutoCAD.DatabaseServices.TransactionManager)
// of a database: a stack of open transactions.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TransactionManager
    {
        private readonly List<Transaction> open = new List<Transaction>();

        internal TransactionManager(Database database) { Database = database; }

        internal Database Database { get; }

        public Transaction TopTransaction => open.Count == 0 ? null : open[open.Count - 1];

        public Transaction StartTransaction() => Started(new Transaction(this));
        public OpenCloseTransaction StartOpenCloseTransaction() => (OpenCloseTransaction)Started(new OpenCloseTransaction(this));

        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => id.GetObject(mode, openErased);
        /// <summary>
        /// forceOpenOnLockedLayer is ignored here; in AutoCAD it is what lets an entity on a locked
        /// layer open for write.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => id.GetObject(mode, openErased);

        /// Adds obj to the top transaction, which erases it again if aborted.
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) => TopTransaction?.AddNewlyCreatedDBObject(obj, add);

        public void Dispose() { }

        private Transaction Started(Transaction tr)
        {
            open.Add(tr);
            return tr;
        }

        internal void Ended(Transaction tr) => open.Remove(tr);
    }
}
