// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. TT - UT1 and the leap-second table.
using System;

namespace HirosePS.SofaJpl
{
    public static class DeltaT
    {
        public static Duration GetDeltaT(JulianDate date) { throw new NotImplementedException(); }
    }

    public static class Utc
    {
        public static void LoadTableFromFile(string path) { throw new NotImplementedException(); }
    }
}
