// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Reads and writes JPL DE ephemeris files in the binary layout of
// JPL's own asc2eph (little-endian, no record markers) and evaluates their Chebyshev series.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace HirosePS.SofaJpl
{
    /// <summary>A source of barycentric positions (km) and velocities (km/day), TDB.</summary>
    public abstract class Ephemeris
    {
        internal abstract PVVector Barycentric(JplEphemeris.Body body, JulianDate tdb);
    }

    public class JplEphemeris : Ephemeris
    {
        public enum Body { Mercury, Venus, Earth, Mars, Jupiter, Saturn, Uranus, Neptune, Pluto, Moon, Sun }

        private const int MaxConstants = 400;
        private const int Record1Length = 3 * 84 + MaxConstants * 6 + 3 * 8 + 4 + 8 + 8 + 36 * 4 + 4 + 3 * 4;

        // the part of a binary file before its coefficient records
        private class Header
        {
            public string[] Titles = new string[3];
            public string[] Names;
            public double[] Values;
            public double Start, End, Step;
            public double Au, Emrat;
            public int[] Pointers = new int[39];      // (start, coefficients, sub-intervals) x 13
            public int DeNumber;

            /// <summary>Doubles per record: the last coefficient any series uses.</summary>
            public int Coefficients
            {
                get
                {
                    int n = 0;
                    for (int i = 0; i < 13; i++)
                    {
                        int components = i == 11 ? 2 : 3;
                        n = Math.Max(n, Pointers[3 * i] - 1 + components * Pointers[3 * i + 1] * Pointers[3 * i + 2]);
                    }
                    return n;
                }
            }

            public static Header Read(BinaryReader r)
            {
                Header h = new Header();
                for (int i = 0; i < 3; i++)
                    h.Titles[i] = Encoding.ASCII.GetString(r.ReadBytes(84)).TrimEnd();
                string[] names = new string[MaxConstants];
                for (int i = 0; i < MaxConstants; i++)
                    names[i] = Encoding.ASCII.GetString(r.ReadBytes(6)).Trim();
                h.Start = r.ReadDouble();
                h.End = r.ReadDouble();
                h.Step = r.ReadDouble();
                int count = r.ReadInt32();
                if (count < 0 || count > MaxConstants || h.Step <= 0 || h.End <= h.Start)
                    throw new InvalidDataException("Not a JPL binary ephemeris.");
                h.Names = names.Take(count).ToArray();
                h.Au = r.ReadDouble();
                h.Emrat = r.ReadDouble();
                for (int i = 0; i < 36; i++)
                    h.Pointers[i] = r.ReadInt32();
                h.DeNumber = r.ReadInt32();
                for (int i = 36; i < 39; i++)
                    h.Pointers[i] = r.ReadInt32();
                if (8 * h.Coefficients < Record1Length)
                    throw new InvalidDataException("Not a JPL binary ephemeris.");
                r.BaseStream.Seek(8L * h.Coefficients, SeekOrigin.Begin);
                h.Values = new double[count];
                for (int i = 0; i < count; i++)
                    h.Values[i] = r.ReadDouble();
                return h;
            }

            /// <summary>Writes records 1 and 2, each padded to the record length.</summary>
            public void Write(BinaryWriter w)
            {
                if (Names.Length > MaxConstants)
                    throw new InvalidDataException("More than 400 constants.");
                byte[] record = new byte[8 * Coefficients];
                using (BinaryWriter r = new BinaryWriter(new MemoryStream(record)))
                {
                    foreach (string title in Titles)
                        r.Write(Encoding.ASCII.GetBytes((title ?? "").PadRight(84).Substring(0, 84)));
                    for (int i = 0; i < MaxConstants; i++)
                        r.Write(Encoding.ASCII.GetBytes((i < Names.Length ? Names[i] : "").PadRight(6).Substring(0, 6)));
                    r.Write(Start);
                    r.Write(End);
                    r.Write(Step);
                    r.Write(Names.Length);
                    r.Write(Au);
                    r.Write(Emrat);
                    for (int i = 0; i < 36; i++)
                        r.Write(Pointers[i]);
                    r.Write(DeNumber);
                    for (int i = 36; i < 39; i++)
                        r.Write(Pointers[i]);
                }
                w.Write(record);
                record = new byte[record.Length];
                Buffer.BlockCopy(Values, 0, record, 0, 8 * Values.Length);
                w.Write(record);
            }

            public double Constant(string name)
            {
                int i = Array.IndexOf(Names, name);
                if (i < 0)
                    throw new ArgumentException("No constant " + name + " in the ephemeris.", "name");
                return Values[i];
            }
        }

        private readonly string _path;
        private readonly Header _header;
        private readonly int _coefficients;
        private double[] _record;          // the last record read, kept for the next call

        public JplEphemeris(string path)
        {
            _path = path;
            _header = readHeader(path);
            _coefficients = _header.Coefficients;
        }

        public double GetConstant(string name) { return _header.Constant(name); }

        private double[] recordAt(JulianDate tdb)
        {
            double t = tdb.ToDouble();
            if (!(t >= _header.Start && t <= _header.End))
                throw new ArgumentOutOfRangeException("tdb", string.Format(CultureInfo.InvariantCulture,
                    "JD {0:f6} is outside the ephemeris span, JD {1:f1} to {2:f1}.", t, _header.Start, _header.End));
            double[] last = _record;
            if (last != null && t >= last[0] && t <= last[1])
                return last;
            long index = Math.Min((long)Math.Floor((t - _header.Start) / _header.Step),
                (long)Math.Round((_header.End - _header.Start) / _header.Step) - 1);
            double[] record = new double[_coefficients];
            using (FileStream f = File.OpenRead(_path))
            {
                byte[] bytes = new byte[8 * _coefficients];
                f.Seek((index + 2) * bytes.Length, SeekOrigin.Begin);
                if (f.Read(bytes, 0, bytes.Length) != bytes.Length)
                    throw new InvalidDataException("The ephemeris file is cut short.");
                Buffer.BlockCopy(bytes, 0, record, 0, bytes.Length);
            }
            return _record = record;
        }

        /// <summary>Chebyshev series number 0..10 of JPL's list (km, km/day).</summary>
        private PVVector series(int number, JulianDate tdb)
        {
            double[] c = recordAt(tdb);
            int start = _header.Pointers[3 * number] - 1;
            int count = _header.Pointers[3 * number + 1];
            int subs = _header.Pointers[3 * number + 2];
            double span = (c[1] - c[0]) / subs;
            double elapsed = (tdb.DatePart - c[0]) + tdb.TimePart;
            int sub = Math.Max(0, Math.Min(subs - 1, (int)Math.Floor(elapsed / span)));
            double x = 2.0 * (elapsed - sub * span) / span - 1.0;

            double[] t = new double[count];
            double[] dt = new double[count];
            t[0] = 1.0;
            if (count > 1)
            {
                t[1] = x;
                dt[1] = 1.0;
            }
            for (int k = 2; k < count; k++)
            {
                t[k] = 2.0 * x * t[k - 1] - t[k - 2];
                dt[k] = 2.0 * t[k - 1] + 2.0 * x * dt[k - 1] - dt[k - 2];
            }
            double[] p = new double[3], v = new double[3];
            for (int i = 0; i < 3; i++)
            {
                int offset = start + (3 * sub + i) * count;
                for (int k = count - 1; k >= 0; k--)
                {
                    p[i] += c[offset + k] * t[k];
                    v[i] += c[offset + k] * dt[k];
                }
                v[i] *= 2.0 / span;
            }
            return new PVVector(new Vector(p[0], p[1], p[2]), new Vector(v[0], v[1], v[2]));
        }

        internal override PVVector Barycentric(Body body, JulianDate tdb)
        {
            switch (body)
            {
                case Body.Earth:
                case Body.Moon:
                    PVVector emb = series(2, tdb);
                    PVVector moon = series(9, tdb);
                    PVVector earth = emb - moon / (1.0 + _header.Emrat);
                    return body == Body.Earth ? earth : earth + moon;
                case Body.Sun:
                    return series(10, tdb);
                default:
                    // Mercury to Pluto share JPL's numbering, the EMB standing for the Earth
                    return series((int)body, tdb);
            }
        }

        // ---- file tools ----

        private static double parse(string token)
        {
            return double.Parse(token.Replace('D', 'E').Replace('d', 'e'), CultureInfo.InvariantCulture);
        }

        private static string[] tokens(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Converts JPL's text layout (a header file and a data file) to a binary file.
        /// </summary>
        public static void AsciiToBinary(string header, string data, string output)
        {
            Header h = new Header();
            List<string>[] groups = new List<string>[1071];
            List<string> current = null;
            foreach (string line in File.ReadAllLines(header))
            {
                string[] t = tokens(line);
                if (t.Length == 2 && t[0] == "GROUP")
                    current = groups[int.Parse(t[1], CultureInfo.InvariantCulture)] = new List<string>();
                else if (current != null && t.Length > 0)
                    current.Add(line);
            }
            for (int i = 0; i < 3; i++)
                h.Titles[i] = groups[1010][i];
            string[] span = tokens(groups[1030][0]);
            h.Step = parse(span[2]);
            h.Names = groups[1040].Skip(1).SelectMany(tokens).ToArray();
            h.Values = groups[1041].Skip(1).SelectMany(tokens).Select(parse).Take(h.Names.Length).ToArray();
            for (int row = 0; row < 3; row++)
            {
                string[] t = tokens(groups[1050][row]);
                for (int i = 0; i < 13; i++)
                    h.Pointers[3 * i + row] = int.Parse(t[i], CultureInfo.InvariantCulture);
            }
            h.Au = h.Constant("AU");
            h.Emrat = h.Constant("EMRAT");
            h.DeNumber = (int)h.Constant("DENUM");
            int n = h.Coefficients;

            List<double[]> records = new List<double[]>();
            using (StreamReader r = new StreamReader(data))
            {
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    string[] t = tokens(line);
                    if (t.Length == 0)
                        continue;
                    if (t.Length != 2 || int.Parse(t[1], CultureInfo.InvariantCulture) != n)
                        throw new InvalidDataException("Bad record header: " + line);
                    List<double> values = new List<double>();
                    for (int i = 0; i < (n + 2) / 3; i++)
                        values.AddRange(tokens(r.ReadLine()).Select(parse));
                    records.Add(values.Take(n).ToArray());
                }
            }
            if (records.Count == 0)
                throw new InvalidDataException("No data records.");
            h.Start = records[0][0];
            h.End = records[records.Count - 1][1];
            write(output, h, records);
        }

        private static void write(string output, Header h, IEnumerable<double[]> records)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(output)))
            {
                h.Write(w);
                byte[] bytes = new byte[8 * h.Coefficients];
                foreach (double[] record in records)
                {
                    Buffer.BlockCopy(record, 0, bytes, 0, bytes.Length);
                    w.Write(bytes);
                }
            }
        }

        private static IEnumerable<double[]> records(string path, Header h)
        {
            int n = h.Coefficients;
            byte[] bytes = File.ReadAllBytes(path);
            long count = bytes.Length / (8L * n) - 2;
            for (long i = 0; i < count; i++)
            {
                double[] record = new double[n];
                Buffer.BlockCopy(bytes, (int)((i + 2) * 8 * n), record, 0, 8 * n);
                yield return record;
            }
        }

        private static Header readHeader(string path)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
                return Header.Read(r);
        }

        /// <summary>Joins two binary files of one DE whose spans meet or overlap.</summary>
        public static void Splice(string first, string second, string output)
        {
            Header a = readHeader(first), b = readHeader(second);
            if (a.DeNumber != b.DeNumber || a.Coefficients != b.Coefficients)
                throw new InvalidDataException("The files are not of one DE.");
            string early = first, late = second;
            if (b.Start < a.Start)
            {
                Header swap = a;
                a = b;
                b = swap;
                early = second;
                late = first;
            }
            if (b.Start > a.End)
                throw new InvalidDataException("The spans neither meet nor overlap.");
            List<double[]> joined = records(early, a).ToList();
            joined.AddRange(records(late, b).Where(r => r[0] >= a.End));
            a.End = Math.Max(a.End, b.End);
            write(output, a, joined);
        }

        /// <summary>Keeps the records that overlap [begin, end).</summary>
        public static void Cut(string input, JulianDate begin, JulianDate end, string output)
        {
            Header h = readHeader(input);
            double from = begin.ToDouble(), to = end.ToDouble();
            List<double[]> kept = records(input, h).Where(r => r[1] > from && r[0] < to).ToList();
            if (kept.Count == 0)
                throw new InvalidDataException("No record overlaps the years asked for.");
            h.Start = kept[0][0];
            h.End = kept[kept.Count - 1][1];
            write(output, h, kept);
        }
    }
}
