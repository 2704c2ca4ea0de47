// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Differences between time scales: TT - UT1 from the polynomial
// model of Espenak and Meeus, TDB - TT (ERFA dtdb) and TAI - UTC from a leap-second table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace HirosePS.SofaJpl
{
    public static class DeltaT
    {
        private static double polynomial(double t, params double[] c)
        {
            double sum = 0.0;
            for (int i = c.Length - 1; i >= 0; i--)
                sum = sum * t + c[i];
            return sum;
        }

        /// <summary>
        /// TT - UT1 after Espenak and Meeus (NASA, Five Millennium Canon of Solar Eclipses, 2006).
        /// </summary>
        public static Duration GetDeltaT(JulianDate date)
        {
            double y = 2000.0 + (date.ToDouble() - 2451545.0) / 365.25;
            double u = (y - 1820.0) / 100.0;
            double seconds;
            if (y < -500 || y >= 2150)
                seconds = -20 + 32 * u * u;
            else if (y < 500)
                seconds = polynomial(y / 100, 10583.6, -1014.41, 33.78311, -5.952053, -0.1798452, 0.022174192, 0.0090316521);
            else if (y < 1600)
                seconds = polynomial((y - 1000) / 100, 1574.2, -556.01, 71.23472, 0.319781, -0.8503463, -0.005050998, 0.0083572073);
            else if (y < 1700)
                seconds = polynomial(y - 1600, 120, -0.9808, -0.01532, 1.0 / 7129);
            else if (y < 1800)
                seconds = polynomial(y - 1700, 8.83, 0.1603, -0.0059285, 0.00013336, -1.0 / 1174000);
            else if (y < 1860)
                seconds = polynomial(y - 1800, 13.72, -0.332447, 0.0068612, 0.0041116, -0.00037436, 0.0000121272, -0.0000001699, 0.000000000875);
            else if (y < 1900)
                seconds = polynomial(y - 1860, 7.62, 0.5737, -0.251754, 0.01680668, -0.0004473624, 1.0 / 233174);
            else if (y < 1920)
                seconds = polynomial(y - 1900, -2.79, 1.494119, -0.0598939, 0.0061966, -0.000197);
            else if (y < 1941)
                seconds = polynomial(y - 1920, 21.20, 0.84493, -0.076100, 0.0020936);
            else if (y < 1961)
                seconds = polynomial(y - 1950, 29.07, 0.407, -1.0 / 233, 1.0 / 2547);
            else if (y < 1986)
                seconds = polynomial(y - 1975, 45.45, 1.067, -1.0 / 260, -1.0 / 718);
            else if (y < 2005)
                seconds = polynomial(y - 2000, 63.86, 0.3345, -0.060374, 0.0017275, 0.000651814, 0.00002373599);
            else if (y < 2050)
                seconds = polynomial(y - 2000, 62.92, 0.32217, 0.005589);
            else
                seconds = -20 + 32 * u * u - 0.5628 * (2150 - y);
            return new Duration(seconds / 86400.0);
        }

        /// <summary>
        /// TDB - TT for an observer at the east longitude (radians) and ITRS position (km).
        /// </summary>
        public static Duration TdbMinusTt(JulianDate tt, JulianDate ut1, double eastLongitude, Vector itrs)
        {
            double u = Math.Sqrt(itrs.X * itrs.X + itrs.Y * itrs.Y);
            return new Duration(Erfa.eraDtdb(tt.DatePart, tt.TimePart, ut1.TimePart, eastLongitude, u, itrs.Z) / 86400.0);
        }
    }

    /// <summary>The leap-second table, in the layout of the USNO's tai-utc.dat.</summary>
    public static class Utc
    {
        private static readonly Regex _line = new Regex(
            @"=JD\s*([0-9.]+)\s+TAI-UTC=\s*([-0-9.]+)\s*S\s*\+\s*\(MJD\s*-\s*([0-9.]+)\s*\)\s*X\s*([-0-9.]+)\s*S");

        // JD of the start, then TAI-UTC = A + (MJD - B) x C seconds
        private static List<double[]> _table;

        public static void LoadTableFromFile(string path)
        {
            List<double[]> table = new List<double[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                Match m = _line.Match(line);
                if (!m.Success)
                    continue;
                double[] row = new double[4];
                for (int i = 0; i < 4; i++)
                    row[i] = double.Parse(m.Groups[i + 1].Value, CultureInfo.InvariantCulture);
                table.Add(row);
            }
            if (table.Count == 0)
                throw new InvalidDataException("Not a leap-second table: " + path);
            table.Sort((a, b) => a[0].CompareTo(b[0]));
            _table = table;
        }

        /// <summary>TAI - UTC at a UTC date, from the table loaded last.</summary>
        public static Duration TaiMinusUtc(JulianDate utc)
        {
            if (_table == null)
                throw new InvalidOperationException("No leap-second table is loaded.");
            double jd = utc.ToDouble();
            double[] row = _table.FindLast(r => r[0] <= jd);
            if (row == null)
                throw new ArgumentOutOfRangeException("utc", "UTC begins with the table, JD " + _table[0][0] + ".");
            return new Duration((row[1] + (jd - 2400000.5 - row[2]) * row[3]) / 86400.0);
        }
    }
}
