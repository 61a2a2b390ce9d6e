// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.BaselineRegionCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class BaselineRegionCollection : ReadOnlyCollection<BaselineRegion>
    {
        internal BaselineRegionCollection(IList<BaselineRegion> items) : base(items) { }
    }
}
