// Stand-in for the civil layer's style collection (Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase):
// the ids of the drawing's styles that belong to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class StyleCollectionBase : IEnumerable<ObjectId>
    {
        private readonly Database database;
        private readonly Func<DBObject, bool> member;

        internal StyleCollectionBase(Database database, Func<DBObject, bool> member)
        {
            this.database = database;
            this.member = member;
        }

        public int Count => Ids().Count();

        public IEnumerator<ObjectId> GetEnumerator() => Ids().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private List<ObjectId> Ids() => database.Objects.Where(o => !o.IsErased && member(o)).Select(o => o.ObjectId).ToList();
    }
}
