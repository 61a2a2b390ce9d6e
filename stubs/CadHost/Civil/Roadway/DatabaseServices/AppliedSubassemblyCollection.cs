// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.AppliedSubassemblyCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class AppliedSubassemblyCollection : ReadOnlyCollection<AppliedSubassembly>
    {
        internal AppliedSubassemblyCollection(IList<AppliedSubassembly> items) : base(items) { }
    }
}
