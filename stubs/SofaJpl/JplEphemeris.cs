// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. JPL DE ephemeris files.
using System;

namespace HirosePS.SofaJpl
{
    public abstract class Ephemeris
    {
    }

    public class JplEphemeris : Ephemeris
    {
        public enum Body { Mercury, Venus, Earth, Mars, Jupiter, Saturn, Uranus, Neptune, Pluto, Moon, Sun, Emb }

        public JplEphemeris(string path) { throw new NotImplementedException(); }

        public double GetConstant(string name) { throw new NotImplementedException(); }

        public static void AsciiToBinary(string header, string data, string output) { throw new NotImplementedException(); }
        public static void Splice(string first, string second, string output) { throw new NotImplementedException(); }
        public static void Cut(string input, JulianDate begin, JulianDate end, string output) { throw new NotImplementedException(); }
    }
}
