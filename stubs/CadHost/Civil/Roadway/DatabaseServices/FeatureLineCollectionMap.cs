// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.FeatureLineCollectionMap).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class FeatureLineCollectionMap : ReadOnlyCollection<FeatureLineCollection>
    {
        internal FeatureLineCollectionMap(IList<FeatureLineCollection> items) : base(items) { }
    }
}
