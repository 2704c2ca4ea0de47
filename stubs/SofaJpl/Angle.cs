// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Angle conversions, normalisations and, through ERFA, the
// Earth rotation angle and sidereal times.
using System;

namespace HirosePS.SofaJpl
{
    public static class Angle
    {
        private const double TwoPi = 2.0 * Math.PI;

        public static double DegreesToRadians(double degrees) { return degrees * Math.PI / 180.0; }
        public static double RadiansToDegrees(double radians) { return radians * 180.0 / Math.PI; }
        public static double RadiansToHours(double radians) { return radians * 12.0 / Math.PI; }

        /// <summary>
        /// Degrees from degrees, minutes and seconds; a negative degrees field makes the whole
        /// value negative, so -10 30 0 is -10.5.
        /// </summary>
        public static double DmsToDegrees(double degrees, double minutes, double seconds)
        {
            double value = Math.Abs(degrees) + minutes / 60.0 + seconds / 3600.0;
            return degrees < 0.0 ? -value : value;
        }

        public static double DmsToRad(double degrees, double minutes, double seconds)
        {
            return DegreesToRadians(DmsToDegrees(degrees, minutes, seconds));
        }

        public static double HmsToHours(double hours, double minutes, double seconds)
        {
            return DmsToDegrees(hours, minutes, seconds);
        }

        /// <summary>Normalises to [0, 2 pi).</summary>
        public static double NormPlus(double angle)
        {
            double a = angle % TwoPi;
            if (a < 0.0) a += TwoPi;
            return a >= TwoPi ? 0.0 : a;
        }

        /// <summary>Normalises to (-pi, pi].</summary>
        public static double NormPlusMinus(double angle)
        {
            double a = NormPlus(angle);
            return a > Math.PI ? a - TwoPi : a;
        }

        public static double Supplement(double angle) { return Math.PI - angle; }

        /// <summary>Angular semidiameter of a sphere of the radius seen from the distance.</summary>
        public static double Semidiameter(double distance, double radius)
        {
            return Math.Asin(radius / distance);
        }

        /// <summary>Earth rotation angle (IAU 2000) of a UT1 date.</summary>
        public static double Era00(JulianDate ut1)
        {
            return Erfa.eraEra00(ut1.DatePart, ut1.TimePart);
        }

        /// <summary>Greenwich apparent sidereal time (IAU 2000B) of a UT1 date.</summary>
        public static double Gast00b(JulianDate ut1)
        {
            return Erfa.eraGst00b(ut1.DatePart, ut1.TimePart);
        }

        /// <summary>Greenwich apparent sidereal time (IAU 1982/94) of a UT1 date.</summary>
        public static double Gast94(JulianDate ut1)
        {
            return Erfa.eraGst94(ut1.DatePart, ut1.TimePart);
        }
    }
}
