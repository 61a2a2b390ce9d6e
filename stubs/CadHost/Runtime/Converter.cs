// Stand-in for the CAD host's value formatting (Autodesk.AutoCAD.Runtime.Converter): an angle in radians,
// counterclockwise from east, written in one of the host's angle formats. Degrees, minutes and seconds
// are marked d, ' and " and are not padded; precision 0 shows degrees, 1-2 minutes, 3-4 seconds, and
// 5-8 seconds with 1-4 decimals. A bearing is "N 45d30'15\" E", or one letter when it lies on an axis.
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Runtime
{
    public static class Converter
    {
        public static string AngleToString(double value, AngularUnitFormat format, int precision)
        {
            double angle = value % (2 * Math.PI);
            if (angle < 0)
                angle += 2 * Math.PI;
            double degrees = angle * 180 / Math.PI;
            switch (format)
            {
                case AngularUnitFormat.Degrees:
                    return degrees.ToString("F" + Math.Max(precision, 0), CultureInfo.CurrentCulture);
                case AngularUnitFormat.Grads:
                    return (degrees / 0.9).ToString("F" + Math.Max(precision, 0), CultureInfo.CurrentCulture) + "g";
                case AngularUnitFormat.Radians:
                    return angle.ToString("F" + Math.Max(precision, 0), CultureInfo.CurrentCulture) + "r";
                case AngularUnitFormat.DegreesMinutesSeconds:
                    return Dms(degrees, precision);
                case AngularUnitFormat.SurveyorUnits:
                    return Bearing(degrees, precision);
            }
            throw new Exception(ErrorStatus.InvalidInput, format.ToString());
        }

        /// The angle from north or south towards east or west, with its letters.
        private static string Bearing(double degrees, int precision)
        {
            string from = degrees <= 180 ? "N" : "S";
            string to = degrees <= 90 || degrees >= 270 ? "E" : "W";
            double bearing = degrees <= 90 ? 90 - degrees : degrees <= 180 ? degrees - 90 : degrees <= 270 ? 270 - degrees : degrees - 270;
            double shown = Math.Round(bearing * Unit(precision)) / Unit(precision);
            if (shown == 0)
                return from;
            if (shown == 90)
                return to;
            return from + " " + Dms(bearing, precision) + " " + to;
        }

        private static string Dms(double degrees, int precision)
        {
            double total = Math.Round(degrees * Unit(precision));
            if (precision <= 0)
                return total.ToString(CultureInfo.InvariantCulture) + "d";
            if (precision <= 2)
                return Math.Floor(total / 60) + "d" + total % 60 + "'";
            int decimals = Math.Min(precision, 8) - 4;
            double tenths = decimals > 0 ? Math.Pow(10, decimals) : 1;
            double seconds = total / tenths;
            double whole = Math.Floor(seconds);
            string secondText = (whole % 60).ToString(CultureInfo.InvariantCulture);
            if (decimals > 0)
                secondText += CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + (total % tenths).ToString(new string('0', decimals), CultureInfo.InvariantCulture);
            return Math.Floor(whole / 3600) + "d" + Math.Floor(whole / 60) % 60 + "'" + secondText + "\"";
        }

        /// How many of the smallest shown unit make a degree.
        private static double Unit(int precision)
        {
            if (precision <= 0)
                return 1;
            if (precision <= 2)
                return 60;
            return 3600 * Math.Pow(10, Math.Max(Math.Min(precision, 8) - 4, 0));
        }
    }
}
