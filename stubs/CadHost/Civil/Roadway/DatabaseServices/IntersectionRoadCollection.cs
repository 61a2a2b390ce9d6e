// Stand-in for the CAD host's list of intersection roads
// (Autodesk.Civil.Roadway.DatabaseServices.IntersectionRoadCollection).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class IntersectionRoadCollection : IEnumerable<IntersectionRoad>
    {
        private readonly List<IntersectionRoad> roads;

        internal IntersectionRoadCollection(IEnumerable<IntersectionRoad> roads) { this.roads = roads.ToList(); }

        public IEnumerator<IntersectionRoad> GetEnumerator() => roads.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
