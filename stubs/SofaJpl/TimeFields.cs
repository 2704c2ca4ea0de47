// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Calendar date and time of day of a Julian date.
using System;
using System.Globalization;

namespace HirosePS.SofaJpl
{
    /// <summary>
    /// Calendar fields of a Julian date, Gregorian or Julian, with the seconds rounded to the
    /// resolution (steps per hour).
    /// </summary>
    public class TimeFields
    {
        private static readonly string[] _months =
            { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        private readonly JulianDate _jd;
        private readonly double _resolution;
        private readonly bool _julianCalendar;
        private readonly int _year, _month, _day, _decimals;
        private readonly long _ticks;     // of the day, 10^_decimals per second

        public TimeFields(JulianDate jd, double resolution) : this(jd, resolution, false) { }

        public TimeFields(JulianDate jd, double resolution, bool julianCalendar)
        {
            _jd = jd;
            _resolution = resolution;
            _julianCalendar = julianCalendar;
            _decimals = Sexagesimal.Decimals(resolution / 3600.0);
            double stepsPerDay = 24.0 * resolution;
            double time = Math.Round(jd.TimePart * stepsPerDay) / stepsPerDay;
            long ticksPerDay = 86400L * (long)Math.Pow(10.0, _decimals);
            _ticks = (long)Math.Round(time * ticksPerDay);
            long jdn = (long)(jd.DatePart + 0.5);
            if (_ticks >= ticksPerDay)
            {
                _ticks -= ticksPerDay;
                jdn++;
            }
            Calendar.FromJulianDay(jdn, julianCalendar, out _year, out _month, out _day);
        }

        public TimeFields(int year, int month, int day, int hour, int minute, double second,
            double resolution, bool julianCalendar)
            : this(new JulianDate(Calendar.ToJulianDay(year, month, day, julianCalendar),
                (hour + minute / 60.0 + second / 3600.0) / 24.0), resolution, julianCalendar) { }

        public double Resolution { get { return _resolution; } }
        public bool JulianCalendar { get { return _julianCalendar; } }

        /// <summary>The date and time as given, not rounded.</summary>
        public JulianDate ToJulianDate() { return _jd; }

        /// <summary>For example "2026 Dec 14 03:20:26.1".</summary>
        public override string ToString()
        {
            long scale = (long)Math.Pow(10.0, _decimals);
            long seconds = _ticks / scale;
            string text = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:00} {3:00}:{4:00}:{5:00}",
                _year, _months[_month - 1], _day, seconds / 3600, seconds / 60 % 60, seconds % 60);
            if (_decimals > 0)
                text += "." + (_ticks % scale).ToString(CultureInfo.InvariantCulture).PadLeft(_decimals, '0');
            return text;
        }
    }
}
