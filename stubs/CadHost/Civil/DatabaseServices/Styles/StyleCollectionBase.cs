// Stand-in for the civil layer's style collection (Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase):
// the ids of the drawing's styles of one kind, looked up by name case aside.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class StyleCollectionBase : IEnumerable<ObjectId>
    {
        private readonly Database database;
        private readonly Func<StyleBase, bool> member;

        internal StyleCollectionBase(Database database, Func<StyleBase, bool> member)
        {
            this.database = database;
            this.member = member;
        }

        public int Count => Styles().Count();

        public ObjectId this[int index] => Styles().ElementAt(index).ObjectId;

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

        public IEnumerator<ObjectId> GetEnumerator() => Styles().Select(s => s.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private IEnumerable<StyleBase> Styles() => database.Objects.OfType<StyleBase>().Where(s => !s.IsErased && member(s));

        private StyleBase Find(string name) => Styles().FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
