// Stand-in for the civil layer's subassembly parameter list (Autodesk.Civil.Runtime.ParamBoolCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Runtime
{
    public class ParamBoolCollection : ReadOnlyCollection<ParamBool>
    {
        internal ParamBoolCollection(IList<ParamBool> items) : base(items) { }
    }
}
