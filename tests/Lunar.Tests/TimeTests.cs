/*
 * Drives TimeDialog by setting its private boxes and clicking its handlers, then checks the
 * returned ObsTime against ERFA called directly from liberfa. Covers UTC to TT, TDB and UT1,
 * solving GAT, UT1, LAT and LMT entries back to UT1, refused and cancelled input, Julian calendar
 * dates and epochs. Each dialog gets a place at latitude 0 and height 0 with a chosen east
 * longitude.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    public class TimeTests
    {
        /// <summary>
        /// One hour is 15 degrees = 54000", or 5.4e6 hundredths of an arcsecond, so times resolve
        /// to 1/1500 s.
        /// </summary>
        private const double Resolution = 5.4e6;     // steps per hour, as for DMS and .01"

        /// <summary>
        /// ERFA's TAI−UTC in seconds for a UTC date, fd being the fraction of the day.
        /// </summary>
        [DllImport("liberfa.so.1")] private static extern int eraDat(int iy, int im, int id, double fd, out double deltat);
        /// <summary>
        /// ERFA's TDB−TT in seconds from the TT date, the UT1 day fraction, east longitude in
        /// radians, and distances from the spin axis and the equatorial plane in km.
        /// </summary>
        [DllImport("liberfa.so.1")] private static extern double eraDtdb(double d1, double d2, double ut, double elong, double u, double v);

        /// <summary>
        /// xUnit makes a new instance for each test, so every test runs with the ephemeris set.
        /// </summary>
        public TimeTests()
        {
            Program.JplEphemeris = TestData.Ephemeris;
        }

        /// <summary>Types a calendar date and time in a scale and OKs the dialog.</summary>
        internal static ObsTime type(TimeDialog dialog, string scale, int year, int month, int day, int hour, int minute, string second)
        {
            string[] boxes = { "yearBox", "monthBox", "dayBox", "hourBox", "minuteBox", "secondBox" };
            // Paired with boxes by index; seconds are a string so fractions can be typed.
            object[] values = { year, month, day, hour, minute, second };
            for (int i = 0; i < boxes.Length; i++)
                Forms.Set(dialog, boxes[i], "Text", values[i].ToString());
            Forms.Set(dialog, scale, "Checked", true);
            Forms.Click(dialog, "okButton_Click");
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            return dialog.GetTime(Resolution);
        }

        private static TimeDialog dialog(double eastLonDegrees)
        {
            TimeDialog dialog = new TimeDialog();
            dialog.ReceiveTopocenter(new ObsLatLon(0, Angle.DegreesToRadians(eastLonDegrees), 0));
            return dialog;
        }

        [Fact]
        public void UtcGivesTtTdbAndUt1()
        {
            // Leap-second table needed before a UTC entry can convert.
            Utc.LoadTableFromFile(Path.Combine(TestData.Folder, "tai-utc.dat"));
            TimeDialog d = dialog(0);
            // UT1−UTC of 0.1 s, which is why UT1 reads 03:20:26.1 below.
            Forms.Set(d, "deltaUTBox", "Text", "0.1");
            ObsTime time = type(d, "utcButton", 2026, 12, 14, 3, 20, "26");

            double taiMinusUtc;
            // 0.139 is about 12026 s / 86400, the day fraction of 03:20:26.
            eraDat(2026, 12, 14, 0.139, out taiMinusUtc);
            JulianDate utc = new JulianDate(2026, 12, 14, 3, 20, 26.0);
            // TT−UTC is TAI−UTC plus the 32.184 s TT−TAI offset.
            Assert.Equal(taiMinusUtc + 32.184, (time.TT - utc).ToSeconds(), 6);
            // 03:20:26 plus 69.184 s, so TAI−UTC is 37 s here.
            Assert.Equal("2026 Dec 14 03:21:35.1840", new TimeFields(time.TT, Resolution).ToString());
            Assert.Equal("2026 Dec 14 03:20:26.1000", new TimeFields(time.UT1, Resolution).ToString());
            Assert.Equal("2026 Dec 14 03:20:26.0000 UTC", time.ToString());
            // elong 0 matches dialog(0); at latitude 0 the site sits an equatorial radius,
            // 6378.137 km, from the axis and on the equatorial plane.
            double tdbMinusTt = eraDtdb(time.TT.DatePart, time.TT.TimePart, time.UT1.TimePart, 0, 6378.137, 0);
            Assert.Equal(tdbMinusTt, (time.TDB - time.TT).ToSeconds(), 9);
        }

        [Fact]
        public void ScalesSolveBackToUt1()
        {
            // GAT typed gives the UT1 whose GAT is the typed time; Delta T is filled in
            ObsTime gat = type(dialog(-70), "gatButton", 2026, 12, 14, 12, 0, "0");
            Assert.Equal("2026 Dec 14 12:00:00.0000 GAT", gat.ToString());
            Assert.InRange((gat.GreenwichApparentTime() - new JulianDate(2026, 12, 14, 12.0)).ToSeconds(), -1e-4, 1e-4);
            Assert.InRange(gat.DeltaT().ToSeconds(), 65, 77);
            // GAT - UT1 = +5m 21.6s, from ERFA's sidereal time and the Sun's apparent place on DE405
            Assert.InRange((gat.UT1 - new JulianDate(2026, 12, 14, 11, 54, 38.4)).ToSeconds(), -0.2, 0.2);
            // At 36000 steps per hour the seconds show tenths; Substring(12) drops "2026 Dec 14 "
            // and leaves hh:mm:ss.s.
            string[] hms = new TimeFields(gat.UT1, 36000).ToString().Substring(12).Split(':');
            ObsTime ut1 = type(dialog(-70), "ut1Button", 2026, 12, 14, int.Parse(hms[0]), int.Parse(hms[1]), hms[2]);
            // Looser than the GAT check because the UT1 typed was rounded to 0.1 s.
            Assert.InRange((ut1.GreenwichApparentTime() - new JulianDate(2026, 12, 14, 12.0)).ToSeconds(), -0.05, 0.05);

            // LAT and LMT are GAT and UT1 moved by the longitude, 70 degrees west = 4h 40m
            ObsTime lat = type(dialog(-70), "latButton", 2026, 12, 14, 7, 20, "0");
            Assert.InRange((lat.UT1 - gat.UT1).ToSeconds(), -1e-4, 1e-4);
            ObsTime lmt = type(dialog(-70), "lmtButton", 2026, 12, 14, 7, 20, "0");
            // LMT 07:20 at 70 degrees west is UT1 12:00.
            Assert.InRange((lmt.UT1 - new JulianDate(2026, 12, 14, 12.0)).ToSeconds(), -1e-4, 1e-4);
        }

        [Fact]
        public void RefusedOkAndCancelKeepTheLastOk()
        {
            TimeDialog d = dialog(0);
            Forms.Set(d, "ttButton", "Checked", true);
            Forms.Click(d, "okButton_Click");
            Forms.Set(d, "ut1Button", "Checked", true);
            // Cancel after changing the scale goes back to the TT chosen at the last OK.
            Forms.Click(d, "cancButton_Click");
            Assert.True(Forms.Field<RadioButton>(d, "ttButton").Checked);

            // polar motion that won't parse is refused: not OK, and Cancel goes back
            d = dialog(0);
            Forms.Set(d, "poleXBox", "Text", "x");
            Assert.Throws<FormatException>(() => Forms.Click(d, "okButton_Click"));
            Assert.False(d.OK);
            Forms.Click(d, "cancButton_Click");
            // No OK succeeded, so Cancel restores the box to its starting "0.0".
            Assert.Equal("0.0", Forms.Field<TextBox>(d, "poleXBox").Text);
        }

        [Fact]
        public void JulianCalendarAndEpochs()
        {
            TimeDialog d = dialog(0);
            Forms.Set(d, "julianButton", "Checked", true);
            // Julian 1582 Oct 5 and Gregorian 1582 Oct 15 are the same Julian Date.
            ObsTime julian = type(d, "ut1Button", 1582, 10, 5, 0, 0, "0");
            Assert.Equal(new JulianDate(1582, 10, 15, 0.0).ToDouble(), julian.UT1.ToDouble());
            // The time is still shown in the Julian calendar it was typed in.
            Assert.StartsWith("1582 Oct 05", julian.ToString());

            d = dialog(0);
            Forms.Set(d, "ttButton", "Checked", true);
            Forms.Set(d, "bButton", "Checked", true);
            Forms.Click(d, "okButton_Click");
            // JD 2433282.4235 is the standard Besselian epoch B1950.0.
            Assert.Equal(2433282.4235, d.GetTime(Resolution).TT.ToDouble(), 4);
            Forms.Set(d, "jButton", "Checked", true);
            Forms.Click(d, "okButton_Click");
            // JD 2451545.0 is the standard epoch J2000.0.
            Assert.Equal(2451545.0, d.GetTime(Resolution).TT.ToDouble(), 9);
        }
    }
}
