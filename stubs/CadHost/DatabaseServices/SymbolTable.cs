// Stand-in for the CAD host's symbol table (Autodesk.AutoCAD.DatabaseServices.SymbolTable): named
// records, looked up by name case aside.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Add works here even when the table is not open for write, unlike AutoCAD, where adding to a
    /// table opened ForRead throws eNotOpenForWrite.
    /// </summary>
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<SymbolTableRecord> records = new List<SymbolTableRecord>();

        public ObjectId this[string key]
        {
            get
            {
                SymbolTableRecord record = Find(key);
                if (record == null)
                    throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.KeyNotFound, key);
                return record.ObjectId;
            }
        }

        public bool Has(string key) => Find(key) != null;

        public ObjectId Add(SymbolTableRecord value)
        {
            if (Has(value.Name))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.DuplicateRecordName, value.Name);
            if (value.Database == null)
                Database.AddObject(value);
            Own(value);
            return value.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator() => records.Where(r => !r.IsErased).Select(r => r.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override void Own(DBObject child)
        {
            base.Own(child);
            records.Add((SymbolTableRecord)child);
        }

        private SymbolTableRecord Find(string key) =>
            records.FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, key, StringComparison.OrdinalIgnoreCase));
    }
}
