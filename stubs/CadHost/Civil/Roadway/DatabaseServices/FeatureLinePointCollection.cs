// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.FeatureLinePointCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class FeatureLinePointCollection : ReadOnlyCollection<FeatureLinePoint>
    {
        internal FeatureLinePointCollection(IList<FeatureLinePoint> items) : base(items) { }
    }
}
