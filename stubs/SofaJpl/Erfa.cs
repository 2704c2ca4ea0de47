// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project.
// The IAU SOFA routines it needs come from Debian's liberfa (ERFA); 3x3 matrices pass as
// double[9], row-major.
using System.Runtime.InteropServices;

namespace HirosePS.SofaJpl
{
    internal static class Erfa
    {
        private const string Lib = "liberfa.so.1";

        [DllImport(Lib)] public static extern void eraEpb2jd(double epb, out double djm0, out double djm);
        [DllImport(Lib)] public static extern void eraEpj2jd(double epj, out double djm0, out double djm);

        [DllImport(Lib)] public static extern double eraEra00(double dj1, double dj2);
        [DllImport(Lib)] public static extern double eraGst00b(double uta, double utb);
        [DllImport(Lib)] public static extern double eraGst94(double uta, double utb);
        [DllImport(Lib)] public static extern void eraPmat06(double date1, double date2, double[] rbp);
        [DllImport(Lib)] public static extern void eraPmat76(double date1, double date2, double[] rmatp);
        [DllImport(Lib)] public static extern double eraObl06(double date1, double date2);
        [DllImport(Lib)] public static extern double eraObl80(double date1, double date2);
        [DllImport(Lib)] public static extern void eraNut00b(double date1, double date2, out double dpsi, out double deps);
        [DllImport(Lib)] public static extern void eraNumat(double epsa, double dpsi, double deps, double[] rmatn);
        [DllImport(Lib)] public static extern void eraBpn2xy(double[] rbpn, out double x, out double y);
        [DllImport(Lib)] public static extern double eraS06(double date1, double date2, double x, double y);
        [DllImport(Lib)] public static extern void eraC2ixys(double x, double y, double s, double[] rc2i);
        [DllImport(Lib)] public static extern void eraBp00(double date1, double date2, double[] rb, double[] rp, double[] rbp);
        [DllImport(Lib)] public static extern double eraSp00(double date1, double date2);
        [DllImport(Lib)] public static extern void eraPom00(double xp, double yp, double sp, double[] rpom);
        [DllImport(Lib)] public static extern void eraIr(double[] r);
        [DllImport(Lib)] public static extern void eraRx(double phi, double[] r);
        [DllImport(Lib)] public static extern void eraRy(double theta, double[] r);
        [DllImport(Lib)] public static extern void eraRz(double psi, double[] r);
        [DllImport(Lib)] public static extern int eraGd2gc(int n, double elong, double phi, double height, double[] xyz);
        [DllImport(Lib)] public static extern double eraDtdb(double date1, double date2, double ut, double elong, double u, double v);
        [DllImport(Lib)] public static extern void eraLd(double bm, double[] p, double[] q, double[] e, double em, double dlim, double[] p1);
        [DllImport(Lib)] public static extern void eraAb(double[] pnat, double[] v, double s, double bm1, double[] ppr);
        [DllImport(Lib)] public static extern int eraStarpv(double ra, double dec, double pmr, double pmd, double px, double rv, double[] pv);
        [DllImport(Lib)] public static extern int eraPmsafe(double ra1, double dec1, double pmr1, double pmd1, double px1, double rv1,
            double ep1a, double ep1b, double ep2a, double ep2b,
            out double ra2, out double dec2, out double pmr2, out double pmd2, out double px2, out double rv2);
    }
}
