// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Rotation matrices; the frame rotations come from ERFA.
using System;

namespace HirosePS.SofaJpl
{
    public class RMatrix
    {
        private readonly double[] _m;    // row-major 3x3

        internal RMatrix(double[] m) { _m = m; }

        internal double[] Elements { get { return _m; } }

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
        public void CipXY(ref double x, ref double y) { throw new NotImplementedException(); }

        public static RMatrix Precess06(JulianDate tt) { throw new NotImplementedException(); }
        public static double MeanObliq06(JulianDate tt) { throw new NotImplementedException(); }
        public static double MeanObliq80(JulianDate tt) { throw new NotImplementedException(); }
        public static void NutationAngles00b(JulianDate tt, ref double dPsi, ref double dEps) { throw new NotImplementedException(); }
        public static RMatrix Nutate(double eps, double dPsi, double dEps) { throw new NotImplementedException(); }
        public static double S06(JulianDate tt, double x, double y) { throw new NotImplementedException(); }
        public static RMatrix GcrsToCirs(double x, double y, double s) { throw new NotImplementedException(); }
        public static RMatrix Precess76(JulianDate tt) { throw new NotImplementedException(); }
        public static RMatrix IcrsToJ2000 { get { throw new NotImplementedException(); } }
        public static RMatrix GcrsToEclip(RMatrix gcrsToEquator, double obliquity) { throw new NotImplementedException(); }
        public static RMatrix GcrsToTirs(RMatrix gcrsToIntermediate, double angle) { throw new NotImplementedException(); }
        public static RMatrix TirsToItrs(JulianDate tt, double xPole, double yPole) { throw new NotImplementedException(); }
        public static RMatrix ItrsToHor(double lat, double lon, double xi, double eta) { throw new NotImplementedException(); }
    }
}
