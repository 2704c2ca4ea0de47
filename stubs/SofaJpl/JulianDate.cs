// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Two-part Julian dates, durations and calendar conversion.
using System;

namespace HirosePS.SofaJpl
{
    /// <summary>
    /// A Julian date held as a date part ending in .5 (the preceding midnight) and a time part
    /// in [0, 1) days, so that the time of day keeps its precision.
    /// </summary>
    public class JulianDate
    {
        private readonly double _datePart;
        private readonly double _timePart;

        public JulianDate(double jd, double jdFraction)
        {
            double date = Math.Floor(jd - 0.5) + 0.5;
            double time = (jd - date) + jdFraction;
            double whole = Math.Floor(time);
            _datePart = date + whole;
            _timePart = time - whole;
        }

        /// <summary>Gregorian calendar date and hours.</summary>
        public JulianDate(int year, int month, int day, double hours)
            : this(Calendar.ToJulianDay(year, month, day, false), hours / 24.0) { }

        /// <summary>Gregorian calendar date and time.</summary>
        public JulianDate(int year, int month, int day, int hour, int minute, double second)
            : this(year, month, day, hour + minute / 60.0 + second / 3600.0) { }

        public double DatePart { get { return _datePart; } }
        public double TimePart { get { return _timePart; } }

        public double ToDouble() { return _datePart + _timePart; }

        public static JulianDate FromJulianEpoch(double epoch)
        {
            double djm0, djm;
            Erfa.eraEpj2jd(epoch, out djm0, out djm);
            return new JulianDate(djm0, djm);
        }

        public static JulianDate FromBesselianEpoch(double epoch)
        {
            double djm0, djm;
            Erfa.eraEpb2jd(epoch, out djm0, out djm);
            return new JulianDate(djm0, djm);
        }

        public static Duration operator -(JulianDate a, JulianDate b)
        {
            return new Duration((a._datePart - b._datePart) + (a._timePart - b._timePart));
        }

        public static JulianDate operator +(JulianDate date, Duration duration)
        {
            return new JulianDate(date._datePart, date._timePart + duration.Days);
        }

        public static JulianDate operator -(JulianDate date, Duration duration)
        {
            return new JulianDate(date._datePart, date._timePart - duration.Days);
        }
    }

    /// <summary>A span of time in days.</summary>
    public class Duration
    {
        private readonly double _days;

        public Duration(double days) { _days = days; }

        public double Days { get { return _days; } }
        public double ToHours() { return _days * 24.0; }
        public double ToSeconds() { return _days * 86400.0; }
    }

    /// <summary>Gregorian and Julian calendar days, for every year (astronomical numbering).</summary>
    internal static class Calendar
    {
        private static long floorDiv(long a, long b)
        {
            long q = a / b;
            return (a % b != 0 && ((a < 0) != (b < 0))) ? q - 1 : q;
        }

        /// <summary>Julian date of the midnight that begins the calendar day.</summary>
        public static double ToJulianDay(int year, int month, int day, bool julian)
        {
            long a = floorDiv(14 - month, 12);
            long y = year + 4800L - a;
            long m = month + 12 * a - 3;
            long jdn = day + floorDiv(153 * m + 2, 5) + 365 * y + floorDiv(y, 4);
            jdn += julian ? -32083 : -floorDiv(y, 100) + floorDiv(y, 400) - 32045;
            return jdn - 0.5;
        }

        /// <summary>Calendar day of a Julian day number (the day beginning at JDN - 0.5).</summary>
        public static void FromJulianDay(long jdn, bool julian, out int year, out int month, out int day)
        {
            long b = 0, c;
            if (julian)
                c = jdn + 32082;
            else
            {
                long a = jdn + 32044;
                b = floorDiv(4 * a + 3, 146097);
                c = a - floorDiv(146097 * b, 4);
            }
            long d = floorDiv(4 * c + 3, 1461);
            long e = c - floorDiv(1461 * d, 4);
            long m = floorDiv(5 * e + 2, 153);
            day = (int)(e - floorDiv(153 * m + 2, 5) + 1);
            month = (int)(m + 3 - 12 * floorDiv(m, 10));
            year = (int)(100 * b + d - 4800 + floorDiv(m, 10));
        }
    }
}
