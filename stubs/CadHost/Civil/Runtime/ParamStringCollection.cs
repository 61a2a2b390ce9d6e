// Stand-in for the civil layer's subassembly parameter list (Autodesk.Civil.Runtime.ParamStringCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Runtime
{
    public class ParamStringCollection : ReadOnlyCollection<ParamString>
    {
        internal ParamStringCollection(IList<ParamString> items) : base(items) { }
    }
}
