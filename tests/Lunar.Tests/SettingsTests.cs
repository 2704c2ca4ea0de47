using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Lunar.Tests
{
    public class SettingsTests
    {
        private static string text(Form1 main, string box)
        {
            return Forms.Field<TextBox>(Forms.Field<TopocenterForm>(main, "_topocenterDialog"), box).Text;
        }

        [Fact]
        public void PlaceIsKeptAcrossRestarts()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "settings.xml";
            UserSettings earlier = new UserSettings(path + ".none");
            earlier.LatDeg = "40"; earlier.LatMin = "30"; earlier.LatSec = "";
            earlier.LonDeg = "70"; earlier.LonMin = ""; earlier.LonSec = "15";
            earlier.LonIsWest = true; earlier.Height = "12";
            earlier.Save(path);
            try
            {
                for (int start = 0; start < 2; start++)
                {
                    Form1 main = new Form1();
                    Assert.Equal("40", text(main, "latDegBox"));
                    Assert.Equal("30", text(main, "latMinBox"));
                    Assert.Equal("15", text(main, "lonSecBox"));
                    Assert.Equal("12", text(main, "heightBox"));
                    main.GetType().GetMethod("Form1_FormClosed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(main, new object[] { main, new FormClosedEventArgs(CloseReason.UserClosing) });
                    Assert.True(File.Exists(path));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
