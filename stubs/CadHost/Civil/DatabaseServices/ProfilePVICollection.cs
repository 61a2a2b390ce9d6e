// Stand-in for the civil layer's PVIs of a layout profile (Autodesk.Civil.DatabaseServices.ProfilePVICollection),
// kept in station order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public sealed class ProfilePVICollection : IEnumerable<ProfilePVI>
    {
        private readonly Profile profile;

        internal ProfilePVICollection(Profile profile) { this.profile = profile; }

        /// A PVI at a station that has one already is refused.
        public ProfilePVI AddPVI(double station, double elevation)
        {
            List<Point2d> points = profile.PVIPoints;
            if (points.Any(p => p.X == station))
                throw new ArgumentException("A PVI stands at station " + station + ".", nameof(station));
            int index = points.FindIndex(p => p.X > station);
            points.Insert(index < 0 ? points.Count : index, new Point2d(station, elevation));
            return new ProfilePVI(station, elevation);
        }

        public IEnumerator<ProfilePVI> GetEnumerator() => profile.PVIPoints.Select(p => new ProfilePVI(p.X, p.Y)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
