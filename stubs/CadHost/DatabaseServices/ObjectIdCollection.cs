// Stand-in for the CAD host's list of object ids (Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectIdCollection : IEnumerable
    {
        private readonly List<ObjectId> ids = new List<ObjectId>();

        public ObjectIdCollection() { }

        public ObjectIdCollection(ObjectId[] values) { ids.AddRange(values); }

        public int Count => ids.Count;
        public ObjectId this[int index] => ids[index];

        public int Add(ObjectId value)
        {
            ids.Add(value);
            return ids.Count - 1;
        }

        public bool Contains(ObjectId value) => ids.Contains(value);

        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }
}
