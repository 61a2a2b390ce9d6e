// Stand-in for the CAD host's list of intersection regions
// (Autodesk.Civil.Roadway.DatabaseServices.IntersectionRegionCollection).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class IntersectionRegionCollection : IEnumerable<IntersectionRegion>
    {
        private readonly List<IntersectionRegion> regions;

        internal IntersectionRegionCollection(IEnumerable<IntersectionRegion> regions) { this.regions = regions.ToList(); }

        public IEnumerator<IntersectionRegion> GetEnumerator() => regions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
