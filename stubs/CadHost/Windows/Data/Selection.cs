// Stand-in for the CAD host's bound selection (Autodesk.AutoCAD.Windows.Data.Selection): the objects
// selected in the active drawing (its editor's pickfirst set), as data items, with a change notice
// each time that set is set.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.Windows.Data
{
    public sealed class Selection : IEnumerable<ICustomTypeDescriptor>, INotifyCollectionChanged
    {
        internal Selection() { }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count => Items().Count;
        public ICustomTypeDescriptor this[int index] => Items()[index];

        public IEnumerator<ICustomTypeDescriptor> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Changed() =>
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

        private List<ICustomTypeDescriptor> Items()
        {
            PromptSelectionResult implied = Application.DocumentManager.MdiActiveDocument?.Editor.SelectImplied();
            if (implied == null || implied.Status != PromptStatus.OK)
                return new List<ICustomTypeDescriptor>();
            return implied.Value.GetObjectIds().Select(id => (ICustomTypeDescriptor)new DataItem(id)).ToList();
        }
    }
}
