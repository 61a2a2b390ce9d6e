// Stand-in for the civil layer's profile entity (Autodesk.Civil.DatabaseServices.ProfileEntity):
// one piece of a profile between two stations. Here it is an object its profile owns in the drawing
// file.
namespace Autodesk.Civil.DatabaseServices
{
    public abstract class ProfileEntity : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public abstract ProfileEntityType EntityType { get; }
        public double StartStation { get; set; }
        public double EndStation { get; set; }

        public uint EntityId { get; internal set; }
        public uint EntityBefore { get; internal set; }
        public uint EntityAfter { get; internal set; }

        internal abstract double ElevationAt(double station);
    }
}
