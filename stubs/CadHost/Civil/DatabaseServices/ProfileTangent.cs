// Stand-in for the civil layer's straight profile piece (Autodesk.Civil.DatabaseServices.ProfileTangent).
namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileTangent : ProfileEntity
    {
        public override ProfileEntityType EntityType => ProfileEntityType.Tangent;

        public double StartElevation { get; set; }
        public double EndElevation { get; set; }

        internal override double ElevationAt(double station) =>
            EndStation == StartStation ? StartElevation : StartElevation + (EndElevation - StartElevation) * (station - StartStation) / (EndStation - StartStation);
    }
}
