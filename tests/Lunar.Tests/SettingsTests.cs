using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Lunar.Tests
{
    public class SettingsTests
    {
        private static TopocenterForm topocenter(Form1 main)
        {
            return Forms.Field<TopocenterForm>(main, "_topocenterDialog");
        }

        private static void close(Form1 main)
        {
            main.GetType().GetMethod("Form1_FormClosed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(main, new object[] { main, new FormClosedEventArgs(CloseReason.UserClosing) });
        }

        [Fact]
        public void PlaceIsKeptAcrossRestarts()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "settings.xml";
            File.Delete(path);
            try
            {
                Form1 main = new Form1();
                TopocenterForm place = topocenter(main);
                Forms.Set(place, "latDegBox", "Text", "40");
                Forms.Set(place, "latMinBox", "Text", "30");
                Forms.Set(place, "lonSecBox", "Text", "15");
                Forms.Set(place, "westCheck", "Checked", true);
                Forms.Set(place, "heightBox", "Text", "12");
                Forms.Click(place, "OkButton_Click");
                close(main);
                Assert.True(File.Exists(path));

                // a second restart, without OK in between, keeps the place too
                for (int start = 0; start < 2; start++)
                {
                    main = new Form1();
                    place = topocenter(main);
                    Assert.Equal("40", Forms.Field<TextBox>(place, "latDegBox").Text);
                    Assert.Equal("30", Forms.Field<TextBox>(place, "latMinBox").Text);
                    Assert.Equal("15", Forms.Field<TextBox>(place, "lonSecBox").Text);
                    Assert.True(Forms.Field<CheckBox>(place, "westCheck").Checked);
                    Assert.Equal("12", Forms.Field<TextBox>(place, "heightBox").Text);
                    close(main);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
