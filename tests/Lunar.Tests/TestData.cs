/*
 * Provides the tests' data folder, a scratch folder under the system temp path, and one
 * JplEphemeris built lazily from two ASCII DE405 blocks. On first use each block is converted to
 * binary with the shared header, the two are spliced into ab.405 in scratch, and the loaded
 * ephemeris is cached for the rest of the run. SettingsTests also points a file dialog at that
 * scratch ab.405.
 */
using System;
using System.IO;
using HirosePS.SofaJpl;

namespace Lunar.Tests
{
    /// <summary>The DE405 slice of tests/data, converted once, and a scratch folder.</summary>
    internal static class TestData
    {
        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private static JplEphemeris _ephemeris;

        public static string Scratch(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lunar-tests");
            // CreateDirectory does nothing when the folder already exists, so every call may make
            // it.
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>JD 2461360.5 to 2461424.5 (2026 Nov 16 to 2027 Jan 19).</summary>
        public static JplEphemeris Ephemeris
        {
            get
            {
                // Conversion and splicing happen on first read only; later reads return the cached
                // instance.
                if (_ephemeris == null)
                {
                    string header = Path.Combine(Folder, "header.405");
                    JplEphemeris.AsciiToBinary(header, Path.Combine(Folder, "ascp2026a.405"), Scratch("a.405"));
                    JplEphemeris.AsciiToBinary(header, Path.Combine(Folder, "ascp2026b.405"), Scratch("b.405"));
                    JplEphemeris.Splice(Scratch("a.405"), Scratch("b.405"), Scratch("ab.405"));
                    _ephemeris = new JplEphemeris(Scratch("ab.405"));
                }
                return _ephemeris;
            }
        }
    }
}
