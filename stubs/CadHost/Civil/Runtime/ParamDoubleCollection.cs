// Stand-in for the civil layer's subassembly parameter list (Autodesk.Civil.Runtime.ParamDoubleCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Runtime
{
    public class ParamDoubleCollection : ReadOnlyCollection<ParamDouble>
    {
        internal ParamDoubleCollection(IList<ParamDouble> items) : base(items) { }
    }
}
