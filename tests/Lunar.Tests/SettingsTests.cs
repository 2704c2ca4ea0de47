/*
 * Checks that the observer's place typed in the topocenter dialog, and the folders of the last
 * chosen ephemeris and leap-second files, survive closing and reopening the main form through a
 * settings.xml file beside the test binaries. Private dialog fields and handlers are driven by
 * reflection through the Forms helpers. The file is deleted before and after, so no other run's
 * settings leak in. The form is closed by invoking its private FormClosed handler, after which the
 * file is expected to exist.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Returns the main form's own private topocenter dialog, so the edits made here are the
        /// ones that form saves.
        /// </summary>
        private static TopocenterForm topocenter(Form1 main)
        {
            return Forms.Field<TopocenterForm>(main, "_topocenterDialog");
        }

        private static void close(Form1 main)
        {
            // Calls the private closed handler by reflection with a user-closing reason, standing
            // in for a real close of the window.
            main.GetType().GetMethod("Form1_FormClosed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(main, new object[] { main, new FormClosedEventArgs(CloseReason.UserClosing) });
        }

        [Fact]
        public void PlaceIsKeptAcrossRestarts()
        {
            // BaseDirectory ends with a directory separator, so plain concatenation yields a path
            // inside it.
            string path = AppDomain.CurrentDomain.BaseDirectory + "settings.xml";
            // Starts from no saved file so the first Form1 comes up with its defaults; File.Delete
            // does nothing when the file is absent.
            File.Delete(path);
            try
            {
                Form1 main = new Form1();
                TopocenterForm place = topocenter(main);
                Forms.Set(place, "latDegBox", "Text", "40");
                // With 40 degrees, this gives a latitude of 40 + 30/60 = 40.5 degrees, checked
                // after Cancel below.
                Forms.Set(place, "latMinBox", "Text", "30");
                Forms.Set(place, "lonSecBox", "Text", "15");
                Forms.Set(place, "westCheck", "Checked", true);
                Forms.Set(place, "heightBox", "Text", "12");
                // This OK makes these values the last accepted place.
                Forms.Click(place, "OkButton_Click");
                // a temperature that won't parse is refused: the dialog stays open, Cancel and
                // Save keep the last OK
                place.DialogResult = DialogResult.None;     // as ShowDialog opens it again
                Forms.Set(place, "latDegBox", "Text", "41");
                Forms.Set(place, "stdTempCheck", "Checked", false);
                Forms.Set(place, "tempBox", "Text", "warm");
                Button ok = Forms.Field<Button>(place, "OkButton");
                // The parse failure escapes the button's click as a FormatException, and
                // DialogResult is left at None.
                Assert.Throws<FormatException>(() => Forms.Click(ok, "OnClick"));
                Assert.Equal(DialogResult.None, place.DialogResult);
                Forms.Click(place, "cancelButton_Click");
                // Cancel restored the last OK, so the latitude reads 40.5 degrees and not 41, to 9
                // decimals.
                Assert.Equal(40.5, Angle.RadiansToDegrees(place.Topocenter.Lat), 9);
                // Only FileName is set, without opening the dialog; its folder is what the next
                // start must show as InitialDirectory.
                Forms.Field<OpenFileDialog>(Forms.Field<BodySelectForm>(main, "_bodySelectDialog1"), "_ephFileDialog").FileName = TestData.Scratch("ab.405");
                Forms.Field<OpenFileDialog>(Forms.Field<TimeDialog>(main, "_timeDialog"), "_utcFileDialog").FileName = Path.Combine(TestData.Folder, "tai-utc.dat");
                close(main);
                Assert.True(File.Exists(path));

                // a second restart, without OK or a file chosen in between, keeps the place and
                // the folders too
                for (int start = 0; start < 2; start++)
                {
                    // The first pass reads what the first instance saved; the second reads what
                    // the second instance wrote back on close with nothing confirmed, so saving
                    // must carry loaded values through.
                    main = new Form1();
                    place = topocenter(main);
                    Assert.Equal("40", Forms.Field<TextBox>(place, "latDegBox").Text);
                    Assert.Equal("30", Forms.Field<TextBox>(place, "latMinBox").Text);
                    Assert.Equal("15", Forms.Field<TextBox>(place, "lonSecBox").Text);
                    Assert.True(Forms.Field<CheckBox>(place, "westCheck").Checked);
                    Assert.Equal("12", Forms.Field<TextBox>(place, "heightBox").Text);
                    OpenFileDialog ephemeris = Forms.Field<OpenFileDialog>(Forms.Field<BodySelectForm>(main, "_bodySelectDialog1"), "_ephFileDialog");
                    Assert.Equal(Path.GetDirectoryName(TestData.Scratch("ab.405")), ephemeris.InitialDirectory);
                    OpenFileDialog leapSeconds = Forms.Field<OpenFileDialog>(Forms.Field<TimeDialog>(main, "_timeDialog"), "_utcFileDialog");
                    Assert.Equal(TestData.Folder, leapSeconds.InitialDirectory);
                    close(main);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so later runs and other tests start without
                // saved settings.
                File.Delete(path);
            }
        }
    }
}
