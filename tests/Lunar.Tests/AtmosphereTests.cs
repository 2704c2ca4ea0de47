/*
 * Drives the place dialog through its private controls and checks the Atmosphere it builds. First
 * an OK with only a height typed must fill in the temperature box. Then southern latitude, feet,
 * Fahrenheit, inches and a Fahrenheit dew point must come back as metres, Celsius, hectopascals
 * and a Celsius dew point.
 */
using System.Windows.Forms;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    public class AtmosphereTests
    {
        [Fact]
        public void TopocenterBuildsTheTypedAtmosphere()
        {
            TopocenterForm form = new TopocenterForm();
            Forms.Set(form, "heightBox", "Text", "1000");
            Forms.Click(form, "OkButton_Click");
            // Pressing OK with only a height of 1000 typed leaves 8.5 in the temperature box.
            Assert.Equal("8.5", Forms.Field<TextBox>(form, "tempBox").Text);

            Forms.Set(form, "southCheck", "Checked", true);
            Forms.Set(form, "latDegBox", "Text", "33");
            Forms.Set(form, "feetButton", "Checked", true);
            Forms.Set(form, "stdTempCheck", "Checked", false);
            Forms.Set(form, "fButton", "Checked", true);
            Forms.Set(form, "tempBox", "Text", "68");
            Forms.Set(form, "stdPressCheck", "Checked", false);
            Forms.Set(form, "inchesButton", "Checked", true);
            Forms.Set(form, "pressBox", "Text", "30.00");
            Forms.Set(form, "humidityFButton", "Checked", true);
            Forms.Set(form, "humidityBox", "Text", "48.74");
            Forms.Click(form, "OkButton_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);

            Atmosphere air = form.Atmosphere;
            // The south check turns 33 into -33 degrees, and the 1000 still in the height box is
            // now read as feet, 304.8 m; 68 F is 20 C, and 30.00 inches is the 1015.9 hPa
            // altimeter setting.
            Assert.Equal(-33, Angle.RadiansToDegrees(form.Topocenter.Lat), 9);
            Assert.Equal(304.8, air.StationHeight, 3);
            Assert.Equal(20, air.StationTemperature, 4);
            Assert.Equal(1015.9, air.AltimeterSetting, 1);
            Assert.InRange(air.StationPressure, 979, 981);
            Assert.False(air.HumidityIsRelative);
            // The F humidity button makes 48.74 a Fahrenheit dew point, kept as 9.3 C, so the
            // humidity is not relative.
            Assert.Equal(9.3, air.Humidity, 3);

            // a dew point of 9.3 C at 20 C is 50 % humidity
            Atmosphere relative = new Atmosphere(air.StationHeight, 20f, air.AltimeterSetting, 50f, true);
            // The dew-point path and the relative-humidity path must give water vapour pressures
            // within 1 percent of each other.
            Assert.InRange(air.WaterVaporPartialPressure / relative.WaterVaporPartialPressure, 0.99, 1.01);
        }
    }
}
