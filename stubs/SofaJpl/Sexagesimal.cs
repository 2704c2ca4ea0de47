// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar formats its report. Sexagesimal display of angles and times.
using System;
using System.Globalization;
using System.Text;

namespace HirosePS.SofaJpl
{
    /// <summary>
    /// A value in degrees or hours, rounded to a resolution (steps per unit) and shown in
    /// sexagesimal fields. Format "[flag][width]letter[symbols]": flag '+' always signs, ' '
    /// puts a space for plus; width zero-pads the leading field; letter a = d m s, b = d m,
    /// c = d, d = m s, e = m, f = s, the leading field holding the whole rest; symbols name the
    /// three units, e.g. °'" or hms.
    /// </summary>
    public class Sexagesimal : IFormattable
    {
        private readonly double _value;
        private readonly double _resolution;
        private readonly double _modulus;

        public Sexagesimal(double value, double resolution)
        {
            _resolution = resolution;
            _value = Math.Round(value * resolution) / resolution;
        }

        /// <summary>The rounded value is wrapped into [0, modulus).</summary>
        public Sexagesimal(double value, double resolution, double modulus) : this(value, resolution)
        {
            _value %= modulus;
            if (_value < 0.0) _value += modulus;
            _modulus = modulus;
        }

        /// <summary>Decimals that show one step of the resolution in a unit of the given size.</summary>
        internal static int Decimals(double stepsPerUnit)
        {
            return Math.Max(0, (int)Math.Ceiling(Math.Log10(stepsPerUnit) - 1e-9));
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format)) format = "a";
            int i = 0;
            char flag = '\0';
            if (format[i] == '+' || format[i] == ' ') flag = format[i++];
            int width = 0;
            while (i < format.Length && char.IsDigit(format[i]))
                width = 10 * width + (format[i++] - '0');
            if (i >= format.Length || format[i] < 'a' || format[i] > 'f')
                throw new FormatException("Bad sexagesimal format: " + format);
            char letter = format[i++];
            string symbols = (format.Substring(i) + "°'\"").Substring(0, 3);

            // first and last field: 0 = unit, 1 = sixtieth, 2 = 3600th
            int first = "000112"[letter - 'a'] - '0';
            int last = "210212"[letter - 'a'] - '0';
            double lastPerUnit = Math.Pow(60.0, last);
            int decimals = Decimals(_resolution / lastPerUnit);
            long scale = (long)Math.Pow(10.0, decimals);

            long ticks = (long)Math.Round(Math.Abs(_value) * lastPerUnit * scale);
            if (_modulus > 0.0)
                ticks %= (long)Math.Round(_modulus * lastPerUnit * scale);
            bool negative = _value < 0.0 && ticks != 0;

            long whole = ticks / scale;
            long[] fields = new long[3];
            for (int f = last; f > first; f--)
            {
                fields[f] = whole % 60;
                whole /= 60;
            }
            fields[first] = whole;

            StringBuilder sb = new StringBuilder();
            if (negative) sb.Append('-');
            else if (flag != '\0') sb.Append(flag);
            for (int f = first; f <= last; f++)
            {
                string digits = fields[f].ToString(CultureInfo.InvariantCulture);
                sb.Append(digits.PadLeft(f == first ? width : 2, '0'));
                if (f == last && decimals > 0)
                    sb.Append('.').Append((ticks % scale).ToString(CultureInfo.InvariantCulture).PadLeft(decimals, '0'));
                sb.Append(symbols[f]);
            }
            return sb.ToString();
        }
    }
}
