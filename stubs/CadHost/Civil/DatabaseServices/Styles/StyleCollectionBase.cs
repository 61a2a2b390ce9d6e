// Stand-in for the civil layer's style collection (Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase):
// the ids of the drawing's styles that belong to it, also by name (case aside).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    /// <summary>
    /// Reads the drawing's unerased styles that pass the member test, with no Add, Remove or lookup
    /// by position as the Civil 3D class has.
    /// </summary>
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

        public ObjectId this[string name]
        {
            get
            {
                StyleBase style = Find(name);
                if (style == null)
                    throw new ArgumentException("No style named " + name + ".", nameof(name));
                return style.ObjectId;
            }
        }

        public bool Contains(string name) => Find(name) != null;

        public IEnumerator<ObjectId> GetEnumerator() => Ids().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private List<ObjectId> Ids() => database.Objects.Where(o => !o.IsErased && member(o)).Select(o => o.ObjectId).ToList();

        private StyleBase Find(string name) =>
            database.Objects.OfType<StyleBase>().FirstOrDefault(s => !s.IsErased && member(s) && string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
