/*
 * Runs the JPL tool dialog in three modes on ASCII ephemeris parts. Each part is converted with
 * the shared header into a scratch file, the two results are joined, and the joined file is cut to
 * the year 2027. The joined file must open with DENUM 405 and give a plausible Moon distance. The
 * cut must be byte-identical to the second converted part.
 */
using System.IO;
using System.Windows.Forms;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    public class EphemerisTests
    {
        /// <summary>
        /// Selects the mode by its radio button, writes the three file names straight into the
        /// dialogs' FileName, and presses OK, which must end with DialogResult.OK; the time slice
        /// passes an empty second input.
        /// </summary>
        private static void run(JplToolDialog tool, string mode, string input1, string input2, string output)
        {
            Forms.Set(tool, mode, "Checked", true);
            Forms.Field<OpenFileDialog>(tool, "input1Dialog").FileName = input1;
            Forms.Field<OpenFileDialog>(tool, "input2Dialog").FileName = input2;
            Forms.Field<OpenFileDialog>(tool, "outputDialog").FileName = output;
            Forms.Click(tool, "okButton_Click");
            Assert.Equal(DialogResult.OK, tool.DialogResult);
        }

        [Fact]
        public void ToolsConvertConcatenateAndCut()
        {
            JplToolDialog tool = new JplToolDialog();
            string header = Path.Combine(TestData.Folder, "header.405");
            run(tool, "asciiButton", header, Path.Combine(TestData.Folder, "ascp2026a.405"), TestData.Scratch("t1.405"));
            run(tool, "asciiButton", header, Path.Combine(TestData.Folder, "ascp2026b.405"), TestData.Scratch("t2.405"));
            run(tool, "concatButton", TestData.Scratch("t1.405"), TestData.Scratch("t2.405"), TestData.Scratch("t12.405"));
            Forms.Set(tool, "beginYearTextBox", "Text", "2027");
            Forms.Set(tool, "endYearTextBox", "Text", "2027");
            run(tool, "timeSliceButton", TestData.Scratch("t12.405"), "", TestData.Scratch("t2027.405"));

            // the whole span opens, and the cut kept the second record alone
            Program.JplEphemeris = new JplEphemeris(TestData.Scratch("t12.405"));
            Assert.Equal(405, Program.JplEphemeris.GetConstant("DENUM"));
            double moon = new JplBody(JplEphemeris.Body.Moon, Program.JplEphemeris, 1e-8)
                .GeocentricGeometric(new JulianDate(2461388.5, 0)).Position.Modulus();
            // 356000 to 407000 km brackets the Moon's geocentric distance over its orbit.
            Assert.InRange(moon, 356000, 407000);
            Assert.Equal(File.ReadAllBytes(TestData.Scratch("t2.405")), File.ReadAllBytes(TestData.Scratch("t2027.405")));
        }
    }
}
