// Stand-in for the civil layer's point of vertical intersection (Autodesk.Civil.DatabaseServices.ProfilePVI).
namespace Autodesk.Civil.DatabaseServices
{
    public sealed class ProfilePVI
    {
        internal ProfilePVI(double station, double elevation)
        {
            Station = station;
            Elevation = elevation;
        }

        public double Station { get; }
        public double Elevation { get; }
    }
}
