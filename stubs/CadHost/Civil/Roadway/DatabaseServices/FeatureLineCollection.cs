// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.FeatureLineCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class FeatureLineCollection : ReadOnlyCollection<FeatureLine>
    {
        internal FeatureLineCollection(IList<FeatureLine> items) : base(items) { }
    }
}
