/*
 * Drives the main window as a user would: it accepts the body, place and time dialogs, sets units
 * and precision, presses OK, and reads the text of the single OutputForm that opens. The tests
 * look for section headings and labelled values. They compare one value with a LunarPrediction
 * rebuilt from the same dialogs and check that options change the text. They also feed the angles
 * reported for a later time and shifted place back into the solver, to see that time and place
 * come back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The main window with its four dialogs accepted, as a user leaves it: 2026 Dec 10, 20h
        /// UT1 plus the minutes, at 40 N 70 W plus the arc minutes north and east, 10 m.
        /// </summary>
        internal static Form1 Main(string target, string units, string precision, int minutes = 0, int arcMinutes = 0)
        {
            // Program.JplEphemeris is shared state that EphemerisTests replaces with a scratch
            // file, so each window starts by resetting it to the test ephemeris.
            Program.JplEphemeris = TestData.Ephemeris;
            Form1 main = new Form1();
            // The first body dialog is accepted with its defaults. For the second, any target
            // other than Fomalhaut is the first planet-list entry that starts with the name, since
            // FindString matches a prefix.
            Forms.Click(Forms.Field<BodySelectForm>(main, "_bodySelectDialog1"), "OkButton_Click");
            BodySelectForm second = Forms.Field<BodySelectForm>(main, "_bodySelectDialog2");
            if (target == "Fomalhaut")
                Forms.Set(second, "starButton", "Checked", true);
            else
                Forms.Field<ComboBox>(second, "planetComboBox").SelectedIndex = Forms.Field<ComboBox>(second, "planetComboBox").FindString(target);
            Forms.Click(second, "OkButton_Click");
            TopocenterForm place = Forms.Field<TopocenterForm>(main, "_topocenterDialog");
            Forms.Set(place, "latDegBox", "Text", "40");
            // The arc minutes go north on latitude. With the west check on, a negative count on
            // west longitude moves the place east: 10 gives 40° 10' N and 70° -10' W, which is
            // 290° 10' east.
            Forms.Set(place, "latMinBox", "Text", arcMinutes.ToString());
            Forms.Set(place, "lonDegBox", "Text", "70");
            Forms.Set(place, "lonMinBox", "Text", (-arcMinutes).ToString());
            Forms.Set(place, "westCheck", "Checked", true);
            Forms.Set(place, "heightBox", "Text", "10");
            Forms.Click(place, "OkButton_Click");
            TimeDialog time = Forms.Field<TimeDialog>(main, "_timeDialog");
            time.ReceiveTopocenter(place.Topocenter);
            TimeTests.type(time, "ut1Button", 2026, 12, 10, 20, minutes, "0");
            ComboBox unitsBox = Forms.Field<ComboBox>(main, "unitsComboBox");
            // The units text must match a list entry exactly.
            unitsBox.SelectedIndex = unitsBox.FindStringExact(units);
            Forms.Set(main, "precisionBox", "Text", precision);
            return main;
        }

        internal static string Report(Form1 main)
        {
            // Closing earlier output windows leaves exactly one window after OK, which Single
            // requires when a test builds several reports in turn.
            foreach (Form f in Application.OpenForms.OfType<OutputForm>().ToArray())
                f.Close();
            Forms.Click(main, "okButton_Click");
            OutputForm output = Application.OpenForms.OfType<OutputForm>().Single();
            // Turning CRLF into LF lets the searches below split and match on \n alone.
            return output.Controls.OfType<TextBox>().Single().Text.Replace("\r\n", "\n");
        }

        /// <summary>The text before the label on the first line that ends with it.</summary>
        private static string value(string report, string label, int skip = 0)
        {
            // Skip picks a later match: skip 1 reads the second "apparent lower limb altitude"
            // line, the Sun's after the Moon's. First throws if no line matches.
            return report.Split('\n').Where(l => l.EndsWith(" " + label)).Skip(skip).First()
                .Replace(" " + label, "").Trim();
        }

        [Fact]
        public void ReportHasEverySection()
        {
            Form1 main = Main("Venus", "DMS", ".01");
            string report = Report(main);
            // Each heading must stand on a line by itself; the \n put in front of the report lets
            // the first line match too.
            foreach (string section in new[] { "time", "position", "atmosphere", "DE405 ephemeris", "Moon", "Venus",
                "topocentric apparent Moon to Venus angle", "illumination conditions:", "recommended limbs:",
                "barycentric ICRS position and velocity", "Venus geocentric apparent place", "topocentric apparent ICRS position" })
                Assert.Contains("\n" + section + "\n", "\n" + report);

            // A prediction rebuilt from the same dialogs must give the refracted center-to-center
            // distance that the report prints, in the same format.
            LunarPrediction p = new LunarPrediction(Forms.Field<TimeDialog>(main, "_timeDialog").GetTime(15 * 360000),
                Forms.Field<TopocenterForm>(main, "_topocenterDialog").Topocenter, Forms.Field<BodySelectForm>(main, "_bodySelectDialog1").GetBody(),
                true, Forms.Field<BodySelectForm>(main, "_bodySelectDialog2").GetBody(), TestData.Ephemeris, Program.Accuracy,
                Forms.Field<TopocenterForm>(main, "_topocenterDialog").Atmosphere, 0, 0, 0, 0, false, false, false, false);
            Assert.Equal(string.Format("{0:3a°'\"}", new Sexagesimal(Angle.RadiansToDegrees(p.TopoRefLD()), 360000, 360)),
                value(report, "center to center, refracted"));
            Atmosphere air = Forms.Field<TopocenterForm>(main, "_topocenterDialog").Atmosphere;
            Assert.Equal((air.WaterVaporPartialPressure / air.StationPressure).ToString("f4"),
                value(report, "water vapor partial pressure fraction"));
            // With default options, the report names these models and the Earth rotation angle,
            // which the Horizons option below removes.
            Assert.Contains("IAU 2006 precession, 2000B nutation", report);
            Assert.Contains("Earth rotation angle", report);
        }

        [Fact]
        public void OptionsChangeTheReport()
        {
            Form1 main = Main("Sun", "DM", ".01");
            Forms.Set(main, "dipCheckBox", "Checked", true);
            Forms.Set(main, "horizonsBox", "Checked", true);
            string report = Report(main);
            Assert.Contains("JPL Horizons precession & nutation", report);
            Assert.DoesNotContain("intermediate RA", report);
            Assert.DoesNotContain("Earth rotation angle", report);
            // The dip line ends in an arc-minute mark, which is trimmed; at 10 m height the dip
            // must lie between 5.2 and 6.1 arc minutes.
            Assert.InRange(double.Parse(value(report, "dip").TrimEnd('\'')), 5.2, 6.1);

            // A second window uses Jupiter in decimal degrees to four places, with eclipse mode,
            // the second choice in both limb combos, and center of light, which must show up as
            // adjustments of both bodies.
            main = Main("Jupiter", "D", ".0001");
            Forms.Set(main, "solarEclipseCheck", "Checked", true);
            Forms.Field<ComboBox>(main, "sunAltLimbCombo").SelectedIndex = 1;
            Forms.Field<ComboBox>(main, "sunDistLimbCombo").SelectedIndex = 1;
            Forms.Set(main, "sunCenterOfLightBox", "Checked", true);
            report = Report(main);
            Assert.Contains("Moon adjusted to center of figure", report);
            Assert.Contains("Jupiter adjusted to center of light", report);
            Assert.Equal("-0.2462°", value(report, "unrefracted semidiameter"));
        }

        [Fact]
        public void SolveRecoversTimeAndPlace()
        {
            // angles as the report gives them 5 minutes later, 10' north and 10' east
            string truth = Report(Main("Sun", "DMS", ".01", 5, 10));
            // value returns text such as 12°34'56.78", so splitting on the degree, minute and
            // second marks gives degrees, minutes, seconds and an empty tail; Take(3) keeps the
            // three numbers.
            string[] moonAlt = value(truth, "apparent lower limb altitude").Split('°', '\'', '"');
            string[] sunAlt = value(truth, "apparent lower limb altitude", 1).Split('°', '\'', '"');
            string[] distance = value(truth, "computed Moon to Sun").Split('°', '\'', '"');

            Form1 main = Main("Sun", "DMS", ".01");
            string[] boxes = { "moonDegBox", "moonMinBox", "moonSecBox", "sunDegBox", "sunMinBox", "sunSecBox", "distDegBox", "distMinBox", "distSecBox" };
            string[] angles = moonAlt.Take(3).Concat(sunAlt.Take(3)).Concat(distance.Take(3)).ToArray();
            for (int i = 0; i < boxes.Length; i++)
                Forms.Set(main, boxes[i], "Text", angles[i]);
            // With solve checked, the report gains a corrected-time section, and the time and
            // place are read from that part alone.
            Forms.Set(main, "solveTimeBox", "Checked", true);
            string report = Report(main);
            string solved = report.Substring(report.IndexOf("corrected time"));
            // Substring(12) drops the 12-character year, month and day prefix and keeps hh:mm:ss.
            // The time must come within one second of 20:05:00, and the place within 0.1 arc
            // minute of 290° 10' E, 40° 10' N.
            Assert.InRange(degrees(value(solved, "UT1").Substring(12).Replace(':', ' ')) - degrees("20 05 00"), -1 / 3600.0, 1 / 3600.0);
            string[] place = value(solved, "east lon, north lat").Split(' ');
            Assert.InRange(degrees(place[0]) - degrees("290 10 00"), -0.1 / 60, 0.1 / 60);
            Assert.InRange(degrees(place[1]) - degrees("40 10 00"), -0.1 / 60, 0.1 / 60);
        }

        /// <summary>
        /// Reads degrees, minutes and seconds separated by spaces or by degree, minute and second
        /// marks; for example, "40 10 00" gives 40.1667.
        /// </summary>
        private static double degrees(string dms)
        {
            string[] f = dms.Split(new[] { ' ', '°', '\'', '"' }, StringSplitOptions.RemoveEmptyEntries);
            return Angle.DmsToDegrees(double.Parse(f[0]), double.Parse(f[1]), double.Parse(f[2]));
        }
    }
}
