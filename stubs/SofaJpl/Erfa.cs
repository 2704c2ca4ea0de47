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
    }
}
