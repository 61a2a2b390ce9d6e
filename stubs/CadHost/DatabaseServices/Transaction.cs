// Stand-in for the CAD host's transaction (Autodesk.AutoCAD.DatabaseServices.Transaction). Changes to
// opened objects take effect at once; an abort (or a dispose without commit) erases only the objects
// added to it with AddNewlyCreatedDBObject.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Transaction : IDisposable
    {
        private readonly List<DBObject> created = new List<DBObject>();
        private bool ended;

        internal Transaction(TransactionManager manager) { TransactionManager = manager; }

        public TransactionManager TransactionManager { get; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => id.GetObject(mode, openErased);

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add)
                created.Add(obj);
            else
                created.Remove(obj);
        }

        public void Commit()
        {
            if (ended)
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.NotApplicable);
            created.Clear();
            End();
        }

        public void Abort()
        {
            if (ended)
                return;
            foreach (DBObject obj in created)
                obj.Erase();
            End();
        }

        public void Dispose() => Abort();

        private void End()
        {
            ended = true;
            TransactionManager.Ended(this);
        }
    }
}
