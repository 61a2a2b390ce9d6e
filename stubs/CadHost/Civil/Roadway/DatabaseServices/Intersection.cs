// Stand-in for the CAD host's civil road intersection (Autodesk.Civil.Roadway.DatabaseServices.Intersection):
// its corridor, and its regions and roads, which the drawing holds as objects owned by it.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Intersection : Entity
    {
        public ObjectId CorridorId { get; set; }

        public IntersectionRegionCollection IntersectionRegions =>
            new IntersectionRegionCollection(Database.Objects.OfType<IntersectionRegion>().Where(r => !r.IsErased && r.OwnerId == ObjectId));

        public IntersectionRoadCollection IntersectionRoads =>
            new IntersectionRoadCollection(Database.Objects.OfType<IntersectionRoad>().Where(r => !r.IsErased && r.OwnerId == ObjectId));
    }
}
