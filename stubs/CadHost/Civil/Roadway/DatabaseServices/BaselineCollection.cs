// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.BaselineCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class BaselineCollection : ReadOnlyCollection<Baseline>
    {
        internal BaselineCollection(IList<Baseline> items) : base(items) { }
    }
}
