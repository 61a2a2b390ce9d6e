// Stand-in for the CAD host's selection set (Autodesk.AutoCAD.EditorInput.SelectionSet).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public class SelectionSet : IEnumerable
    {
        private readonly List<SelectedObject> selected;

        internal SelectionSet(IEnumerable<SelectedObject> selected) { this.selected = selected.ToList(); }

        public int Count => selected.Count;
        public SelectedObject this[int index] => selected[index];
        public ObjectId[] GetObjectIds() => selected.Select(s => s.ObjectId).ToArray();
        public IEnumerator GetEnumerator() => selected.GetEnumerator();
    }
}
