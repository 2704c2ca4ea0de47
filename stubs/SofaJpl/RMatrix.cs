// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Rotation matrices; the frame rotations come from ERFA.
using System;

namespace HirosePS.SofaJpl
{
    public class RMatrix
    {
        private readonly double[] _m;    // row-major 3x3

        internal RMatrix(double[] m) { _m = m; }

        /// <summary>Row 1, 2 or 3.</summary>
        public Vector Row(int row)
        {
            int i = 3 * (row - 1);
            return new Vector(_m[i], _m[i + 1], _m[i + 2]);
        }

        public RMatrix Transpose()
        {
            return new RMatrix(new double[] { _m[0], _m[3], _m[6], _m[1], _m[4], _m[7], _m[2], _m[5], _m[8] });
        }

        public static RMatrix operator *(RMatrix a, RMatrix b)
        {
            double[] m = new double[9];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m[3 * i + j] = a._m[3 * i] * b._m[j] + a._m[3 * i + 1] * b._m[3 + j] + a._m[3 * i + 2] * b._m[6 + j];
            return new RMatrix(m);
        }

        public static Vector operator *(RMatrix a, Vector v)
        {
            return new Vector(a.Row(1).Dot(v), a.Row(2).Dot(v), a.Row(3).Dot(v));
        }

        /// <summary>CIP X, Y from a GCRS-to-true-equator matrix.</summary>
        public void CipXY(ref double x, ref double y)
        {
            Erfa.eraBpn2xy(_m, out x, out y);
        }

        /// <summary>IAU 2006 precession (with frame bias), GCRS to mean equator of date.</summary>
        public static RMatrix Precess06(JulianDate tt)
        {
            double[] m = new double[9];
            Erfa.eraPmat06(tt.DatePart, tt.TimePart, m);
            return new RMatrix(m);
        }

        public static double MeanObliq06(JulianDate tt) { return Erfa.eraObl06(tt.DatePart, tt.TimePart); }
        public static double MeanObliq80(JulianDate tt) { return Erfa.eraObl80(tt.DatePart, tt.TimePart); }

        /// <summary>IAU 2000B nutation in longitude and obliquity.</summary>
        public static void NutationAngles00b(JulianDate tt, ref double dPsi, ref double dEps)
        {
            Erfa.eraNut00b(tt.DatePart, tt.TimePart, out dPsi, out dEps);
        }

        /// <summary>Nutation matrix, mean to true equator of date.</summary>
        public static RMatrix Nutate(double eps, double dPsi, double dEps)
        {
            double[] m = new double[9];
            Erfa.eraNumat(eps, dPsi, dEps, m);
            return new RMatrix(m);
        }

        /// <summary>The CIO locator s (IAU 2006) for the CIP X, Y.</summary>
        public static double S06(JulianDate tt, double x, double y) { return Erfa.eraS06(tt.DatePart, tt.TimePart, x, y); }

        /// <summary>GCRS to CIRS from the CIP X, Y and the CIO locator s.</summary>
        public static RMatrix GcrsToCirs(double x, double y, double s)
        {
            double[] m = new double[9];
            Erfa.eraC2ixys(x, y, s, m);
            return new RMatrix(m);
        }

        /// <summary>IAU 1976 precession, mean J2000 to mean equator of date.</summary>
        public static RMatrix Precess76(JulianDate tt)
        {
            double[] m = new double[9];
            Erfa.eraPmat76(tt.DatePart, tt.TimePart, m);
            return new RMatrix(m);
        }

        /// <summary>The frame bias, ICRS to mean J2000 (IAU 2000).</summary>
        public static RMatrix IcrsToJ2000
        {
            get
            {
                double[] rb = new double[9], rp = new double[9], rbp = new double[9];
                Erfa.eraBp00(2451545.0, 0.0, rb, rp, rbp);
                return new RMatrix(rb);
            }
        }

        private static RMatrix rotate(Action<double, double[]> rotation, double angle, RMatrix m)
        {
            double[] r = (double[])m._m.Clone();
            rotation(angle, r);
            return new RMatrix(r);
        }

        /// <summary>GCRS to ecliptic of date: the equator matrix turned about x by the obliquity.</summary>
        public static RMatrix GcrsToEclip(RMatrix gcrsToEquator, double obliquity)
        {
            return rotate(Erfa.eraRx, obliquity, gcrsToEquator);
        }

        /// <summary>GCRS to TIRS: the intermediate matrix turned about z by ERA (or GAST).</summary>
        public static RMatrix GcrsToTirs(RMatrix gcrsToIntermediate, double angle)
        {
            return rotate(Erfa.eraRz, angle, gcrsToIntermediate);
        }

        /// <summary>Polar motion, TIRS to ITRS (radians).</summary>
        public static RMatrix TirsToItrs(JulianDate tt, double xPole, double yPole)
        {
            double[] m = new double[9];
            Erfa.eraPom00(xPole, yPole, Erfa.eraSp00(tt.DatePart, tt.TimePart), m);
            return new RMatrix(m);
        }

        /// <summary>
        /// ITRS to the local horizon of the astronomical vertical, at latitude + xi and longitude
        /// + eta / cos(latitude): x south, y east, z zenith.
        /// </summary>
        public static RMatrix ItrsToHor(double lat, double lon, double xi, double eta)
        {
            double[] m = new double[9];
            Erfa.eraIr(m);
            Erfa.eraRz(lon + eta / Math.Cos(lat), m);
            Erfa.eraRy(Math.PI / 2.0 - (lat + xi), m);
            return new RMatrix(m);
        }
    }
}
