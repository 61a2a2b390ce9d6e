// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.CalculatedPointCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class CalculatedPointCollection : ReadOnlyCollection<CalculatedPoint>
    {
        internal CalculatedPointCollection(IList<CalculatedPoint> items) : base(items) { }
    }
}
