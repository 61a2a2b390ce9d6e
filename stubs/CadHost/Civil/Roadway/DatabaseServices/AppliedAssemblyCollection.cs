// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.AppliedAssemblyCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class AppliedAssemblyCollection : ReadOnlyCollection<AppliedAssembly>
    {
        internal AppliedAssemblyCollection(IList<AppliedAssembly> items) : base(items) { }
    }
}
