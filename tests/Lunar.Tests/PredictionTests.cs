/*
 * Checks LunarPrediction, with the Moon as the first body, at one fixed observer. Fomalhaut,
 * stepped to upper transit by repeated hour-angle corrections, must stand due south, and a
 * deflection xi must raise the true pole's elevation by xi. The topocentric and geocentric
 * distance rates must match finite differences of the distance. Near the horizon, refraction must
 * shrink the vertical semidiameters, the lower limb more than the upper. Ut1 builds each instant
 * from hours on one day, and predict fixes everything except the time, the target and xi.
 */
using System;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    /// <summary>The frame and refraction rules that LunarPrediction rests on.</summary>
    public class PredictionTests
    {
        private static readonly ObsLatLon Observer = new ObsLatLon(Angle.DegreesToRadians(40), Angle.DegreesToRadians(-70), 10);
        private static readonly Body Moon = new JplBody(JplEphemeris.Body.Moon, TestData.Ephemeris, 1e-10);

        /// <summary>
        /// The hours are a UT1 time of day; ΔT is looked up for that instant, and the observer is
        /// passed on to ObsTime.
        /// </summary>
        internal static ObsTime Ut1(double hours, ObsLatLon observer)
        {
            TimeFields fields = new TimeFields(new JulianDate(2026, 12, 10, hours), 5.4e6, false);
            return new ObsTime(ObsTime.TimeScale.UT1, fields, DeltaT.GetDeltaT(fields.ToJulianDate()), null, observer, TestData.Ephemeris);
        }

        /// <summary>
        /// A null time also makes the observer null; the atmosphere is Atmosphere(10f) in every
        /// call.
        /// </summary>
        private static LunarPrediction predict(ObsTime time, Body target, double xi)
        {
            return new LunarPrediction(time, time == null ? null : Observer, Moon, true, target, TestData.Ephemeris, 1e-10,
                new Atmosphere(10f), xi, 0, 0, 0, false, false, false, false);
        }

        [Fact]
        public void MeridianIsSouthAndPoleStandsAtAstronomicalLatitude()
        {
            Body fomalhaut = new HipparcosStar(344.41177299, -29.62183680, 129.81, 328.95, -164.67, TestData.Ephemeris, "Fomalhaut", 113368);
            ObsTime time = Ut1(0, Observer);
            LunarPrediction p = predict(time, fomalhaut, 0);
            for (int i = 0; i < 4; i++)
            {
                // local hour angle from GAST and the true equator: step to upper transit
                double ra = new Spherical(p.GcrsToEquator * p.TargetTopoAppCrs).RA;
                double hourAngle = Angle.NormPlusMinus(p.Gast + Observer.Lon - ra);
                // Dividing the hour angle by 2π times the sidereal rate turns radians into UT1
                // days. For example, an hour angle of 0.1 rad steps back about 0.0159 days, 22.9
                // minutes. Four passes let the correction settle.
                time = new ObsTime(time, new Duration(-hourAngle / (2 * Math.PI * 1.0027379)), Observer);
                p = predict(time, fomalhaut, 0);
            }
            // Fomalhaut's declination is south of the latitude, so at upper transit its azimuth
            // must be 180 degrees, to 1e-4.
            Assert.Equal(180.0, Angle.RadiansToDegrees(p.TargetTopoUnref.Az), 4);

            double xi = Angle.DmsToRad(0, 0, 20);
            p = predict(time, fomalhaut, xi);
            // Row 3 of GcrsToEquator is the true pole in GCRS. Taken into the horizon frame, its
            // elevation must be the latitude plus xi, and its azimuth must be north.
            Spherical pole = new Spherical(p.GcrsToHorizontal * p.GcrsToEquator.Row(3));
            Assert.Equal(Observer.Lat + xi, pole.El, 9);
            Assert.Equal(0.0, Angle.NormPlusMinus(pole.Az), 6);
        }

        [Fact]
        public void DistanceRateIsTheChangeOfTheDistance()
        {
            Body sun = new JplBody(JplEphemeris.Body.Sun, TestData.Ephemeris, 1e-10);
            LunarPrediction before = predict(Ut1(20 - 0.5 / 60, Observer), sun, 0);
            LunarPrediction now = predict(Ut1(20, Observer), sun, 0);
            LunarPrediction after = predict(Ut1(20 + 0.5 / 60, Observer), sun, 0);
            // Half a minute on each side gives a one-minute central difference in arcseconds. The
            // rates are per day, so dividing by 1440 gives the rate per minute, which must agree
            // within 0.02 arcsec.
            double perMinute = Angle.RadiansToDegrees(after.TopoUnrefLD - before.TopoUnrefLD) * 3600;
            Assert.InRange(Angle.RadiansToDegrees(now.TopoUnrefLDRate / 1440) * 3600 - perMinute, -0.02, 0.02);
            perMinute = Angle.RadiansToDegrees(after.GeoLD - before.GeoLD) * 3600;
            Assert.InRange(Angle.RadiansToDegrees(now.GeoLDRate / 1440) * 3600 - perMinute, -0.02, 0.02);
        }

        [Fact]
        public void LowerLimbIsRaisedMoreNearTheHorizon()
        {
            Body sun = new JplBody(JplEphemeris.Body.Sun, TestData.Ephemeris, 1e-10);
            // Steps through the day in quarter hours until the Moon's unrefracted elevation lies
            // between 0.5 and 3 degrees, checks that sample once, and returns.
            for (double hours = 0; hours < 24; hours += 0.25)
            {
                LunarPrediction p = predict(Ut1(hours, Observer), sun, 0);
                double el = Angle.RadiansToDegrees(p.MoonTopoUnref.El);
                if (el < 0.5 || el > 3)
                    continue;
                double upper = p.MoonTopoRefSD(LunarAngles.AltLimb.Upper);
                // The lower-limb value is negated to compare magnitudes. Refraction must make it
                // at least 2 arcsec smaller than the upper one, and the upper must be smaller than
                // the unrefracted semidiameter.
                double lower = -p.MoonTopoRefSD(LunarAngles.AltLimb.Lower);
                Assert.True(lower < upper - Angle.DmsToRad(0, 0, 2));
                Assert.True(upper < p.MoonTopoUnrefSD());
                return;
            }
            // Reached only when no quarter-hour sample fell inside the band.
            Assert.True(false, "the Moon never stood between 0.5 and 3 degrees");
        }
    }
}
