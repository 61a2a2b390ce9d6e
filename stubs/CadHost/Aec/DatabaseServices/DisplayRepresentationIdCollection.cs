// Stand-in for the CAD host's architecture layer: a list of display representation ids.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplayRepresentationIdCollection : IEnumerable
    {
        private readonly List<ObjectId> ids;

        internal DisplayRepresentationIdCollection(IEnumerable<ObjectId> ids) { this.ids = new List<ObjectId>(ids); }

        public int Count => ids.Count;
        public ObjectId this[int index] => ids[index];
        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }
}
