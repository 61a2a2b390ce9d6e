// Stand-in for the CAD host's selection set (Autodesk.AutoCAD.EditorInput.SelectionSet): the objects
// selected, each with the graphics marker of the part of it picked.
using System;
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

        internal SelectionSet(ObjectId[] ids) : this(ids.Select(id => new SelectedObject(id, IntPtr.Zero))) { }

        public int Count => selected.Count;
        public SelectedObject this[int index] => selected[index];
        public ObjectId[] GetObjectIds() => selected.Select(s => s.ObjectId).ToArray();
        public IEnumerator GetEnumerator() => selected.GetEnumerator();
    }
}
