/*
 * Checks the bodies that the selection dialog hands back. A catalogue star's geocentric direction
 * must be shifted by its annual parallax. A star typed into the input dialog must agree with the
 * same star built from catalogue values. The Moon must be refused as the second body of a
 * prediction. The constructor points Program at the shared test ephemeris before each test.
 */
using System;
using System.Windows.Forms;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    public class BodyTests
    {
        private const double ArcsecPerRadian = 180 * 3600 / Math.PI;
        /// <summary>
        /// The TDB instant used by every test here, given as a date part and a fraction of a day.
        /// </summary>
        private static readonly JulianDate Tdb = new JulianDate(2461388.5, 0.14);

        public BodyTests()
        {
            Program.JplEphemeris = TestData.Ephemeris;
            Program.Accuracy = 1e-10;
        }

        /// <summary>
        /// Presses the dialog's OK, requires the dialog to accept, and returns the body it built.
        /// </summary>
        private static Body choose(BodySelectForm form)
        {
            Forms.Click(form, "OkButton_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            return form.GetBody();
        }

        private static double arcsec(Vector a, Vector b) { return a.SeparationAngle(b) * ArcsecPerRadian; }

        [Fact]
        public void CatalogueStarShowsItsParallax()
        {
            BodySelectForm form = new BodySelectForm(false);
            Forms.Set(form, "starButton", "Checked", true);
            Body star = choose(form);
            Assert.False(star.IsSolarSystemBody);

            Vector barycentric = star.Barycentric(Tdb).Position;
            Vector earthAu = new JplBody(JplEphemeris.Body.Earth, TestData.Ephemeris, 0).Barycentric(Tdb).Position / 149597870.7;
            // The expected shift is the catalogue parallax of 129.81 mas, 0.12981 arcsec, times
            // the part of the Earth's barycentric distance in au that lies across the line of
            // sight. That part is |earth × unit star|, and dividing by 149597870.7 turns km into
            // au.
            double expected = 0.12981 * earthAu.Cross(barycentric.Unit()).Modulus();
            Assert.InRange(arcsec(star.GeocentricAstrometric(Tdb), barycentric) - expected, -0.0005, 0.0005);
        }

        [Fact]
        public void TypedStarAgreesWithCatalogue()
        {
            Body catalogue = new HipparcosStar(344.41177299, -29.62183680, 129.81, 328.95, -164.67, TestData.Ephemeris, "Fomalhaut", 113368);
            BodySelectForm form = new BodySelectForm(false);
            StarInputForm input = Forms.Field<StarInputForm>(form, "_starInputDialog");
            string[,] entries = { { "thetaHourBox", "22" }, { "thetaMinBox", "57" }, { "thetaSecBox", "39.05" },
                { "phiDegBox", "-29" }, { "phiMinBox", "37" }, { "phiSecBox", "20.1" }, { "thetaPMBox", "378.41" },
                { "phiPMBox", "-164.67" }, { "parallaxBox", "129.81" }, { "radialVelocityBox", "6.5" },
                { "epochTextBox", "2000" }, { "nameBox", "typed" } };
            for (int i = 0; i < entries.GetLength(0); i++)
                Forms.Set(input, entries[i, 0], "Text", entries[i, 1]);
            // 378.41 mas/yr of right ascension is 328.95 on the great circle at this declination
            Forms.Set(input, "greatCircleCheck", "Checked", false);
            Forms.Click(input, "OKButton_Click");
            Forms.Set(form, "star2RadioButton", "Checked", true);
            Body typed = choose(form);
            Assert.Equal("typed", form.BodyName);
            // The typed place, given to 0.01 s of time and 0.1 arcsec, must land within half an
            // arcsecond of the catalogue place.
            Assert.InRange(arcsec(typed.GeocentricApparent(Tdb), catalogue.GeocentricApparent(Tdb)), 0, 0.5);

            // Blanking the parallax after the input dialog was accepted makes the next GetBody
            // throw with this message.
            Forms.Set(input, "parallaxBox", "Text", "");
            Assert.Equal("Parallax is blank.", Assert.Throws<Exception>(() => form.GetBody()).Message);
        }

        [Fact]
        public void MoonIsRefusedAsSecondBody()
        {
            BodySelectForm first = new BodySelectForm(true);
            Body moon = choose(first);
            Assert.True(first.IsMoon);
            // Passing the Moon as the second body throws ArgumentException, even with a null time
            // and place.
            Assert.Throws<ArgumentException>(() => new LunarPrediction(null, null, moon, true, moon, TestData.Ephemeris,
                1e-8, null, 0, 0, 0, 0, false, false, false, false));
        }
    }
}
