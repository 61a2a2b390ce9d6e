// Stand-in for the civil layer's subassembly parameter list (Autodesk.Civil.Runtime.ParamLongCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Runtime
{
    public class ParamLongCollection : ReadOnlyCollection<ParamLong>
    {
        internal ParamLongCollection(IList<ParamLong> items) : base(items) { }
    }
}
