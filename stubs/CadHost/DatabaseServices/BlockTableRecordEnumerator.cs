// Stand-in for the CAD host's enumerator of a block's entities
// (Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class BlockTableRecordEnumerator : IEnumerator<ObjectId>
    {
        private readonly List<ObjectId> ids;
        private int index = -1;

        internal BlockTableRecordEnumerator(List<ObjectId> ids) { this.ids = ids; }

        public ObjectId Current => ids[index];
        object IEnumerator.Current => Current;

        public bool MoveNext() => ++index < ids.Count;
        public void Reset() { index = -1; }
        public void Dispose() { }
    }
}
