// Stand-in for the civil layer's symmetric vertical curve (Autodesk.Civil.DatabaseServices.ProfileParabolaSymmetric):
// a parabola from StartStation to EndStation, tangent to the grades in and out (rise over run) that
// meet at the PVI halfway between.
namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileParabolaSymmetric : ProfileEntity
    {
        public override ProfileEntityType EntityType => ProfileEntityType.ParabolaSymmetric;

        public double PVIElevation { get; set; }
        public double GradeIn { get; set; }
        public double GradeOut { get; set; }

        public double PVIStation => (StartStation + EndStation) / 2;
        public double Length => EndStation - StartStation;

        internal override double ElevationAt(double station) =>
            ProfileParabolaAsymmetric.Elevation(station, StartStation, PVIStation, EndStation, PVIElevation, GradeIn, GradeOut);
    }
}
