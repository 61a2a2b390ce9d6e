// Stand-in for the civil layer's asymmetric vertical curve (Autodesk.Civil.DatabaseServices.ProfileParabolaAsymmetric):
// two parabolas from StartStation to the PVI and on to EndStation, tangent to the grades in and out.
namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileParabolaAsymmetric : ProfileEntity
    {
        public override ProfileEntityType EntityType => ProfileEntityType.ParabolaAsymmetric;

        public double PVIStation { get; set; }
        public double PVIElevation { get; set; }
        public double GradeIn { get; set; }
        public double GradeOut { get; set; }

        public double AsymmetricLength1 => PVIStation - StartStation;
        public double AsymmetricLength2 => EndStation - PVIStation;

        internal override double ElevationAt(double station) =>
            Elevation(station, StartStation, PVIStation, EndStation, PVIElevation, GradeIn, GradeOut);

        /// The tangent's elevation plus the curve's offset from it, which is largest at the PVI:
        /// l1·l2·(g2 − g1) / (2·(l1 + l2)), falling off with the square of the distance from the curve's end.
        internal static double Elevation(double station, double start, double pvi, double end, double pviElevation, double gradeIn, double gradeOut)
        {
            double l1 = pvi - start, l2 = end - pvi;
            double e = l1 + l2 == 0 ? 0 : l1 * l2 * (gradeOut - gradeIn) / (2 * (l1 + l2));
            if (station <= pvi)
            {
                double t = l1 == 0 ? 0 : (station - start) / l1;
                return pviElevation + gradeIn * (station - pvi) + e * t * t;
            }
            double u = l2 == 0 ? 0 : (end - station) / l2;
            return pviElevation + gradeOut * (station - pvi) + e * u * u;
        }
    }
}
