/*
 * Checks that the solvers recover a known time, and for the almanac solution a place, from
 * readings made by LunarPrediction. Each test builds a true prediction at 20h 05m and turns it
 * into sextant-style readings with observe. A solver is then started from a prediction at 20h, in
 * one case at a guessed place 10' off, and assertRecovered requires the result within 1 s of UT1
 * and 0.1' of latitude and longitude. All predictions share the test ephemeris, one accuracy and
 * one Atmosphere.
 */
using System;
using HirosePS.SofaJpl;
using Xunit;

namespace Lunar.Tests
{
    /// <summary>Solutions recovering a known time (and place) from angles made by LunarPrediction.</summary>
    public class SolutionTests
    {
        private static readonly double Accuracy = Angle.DmsToRad(0, 0, 0.01);
        private static readonly ObsLatLon Guess = new ObsLatLon(Angle.DegreesToRadians(40), Angle.DegreesToRadians(-70), 10);
        /// <summary>
        /// The same Atmosphere refracts the readings in observe and goes into both the predictions
        /// and the LunarAngles.
        /// </summary>
        private static readonly Atmosphere Air = new Atmosphere(10f);

        private static LunarPrediction predict(double hours, ObsLatLon observer)
        {
            // The trailing zeros and false flags are the same for every prediction in these tests;
            // only time and observer vary.
            return new LunarPrediction(PredictionTests.Ut1(hours, observer), observer,
                new JplBody(JplEphemeris.Body.Moon, TestData.Ephemeris, Accuracy), true,
                new JplBody(JplEphemeris.Body.Sun, TestData.Ephemeris, Accuracy), TestData.Ephemeris, Accuracy, Air,
                0, 0, 0, 0, false, false, false, false);
        }

        /// <summary>Lower limbs and near limbs as a sextant gives them, to .01".</summary>
        private static LunarAngles observe(LunarPrediction p, bool distance, bool moonAltitude, bool sunAltitude)
        {
            // Radians to degrees, times 360000 (3600 × 100) gives hundredths of an arcsecond,
            // rounded, then /100 back to arcseconds; e.g. 0.123456" becomes 12.3456, then 12, then
            // 0.12".
            Func<double, double> round = x => Angle.DmsToRad(0, 0, Math.Round(Angle.RadiansToDegrees(x) * 360000) / 100);
            // Lower limb is the unrefracted centre altitude minus the semidiameter, then
            // refracted, as a sextant sees it; the Sun's is done the same way.
            double moon = Air.Refract(p.MoonTopoUnref.El - p.MoonTopoUnrefSD(), Accuracy);
            double sun = Air.Refract(p.TargetTopoUnref.El - p.TargetTopoUnrefSD(), Accuracy);
            // Near-limb distance is the refracted centre distance plus both refracted
            // semidiameters.
            double angle = p.TopoRefLD() + p.MoonTopoRefSD(LunarAngles.DistLimb.Near) + p.TargetTopoRefSD(LunarAngles.DistLimb.Near);
            // Each flag is passed negated, so a reading asked for here goes in as false.
            return new LunarAngles("Moon", "Sun", !distance, round(angle), LunarAngles.DistLimb.Near, LunarAngles.DistLimb.Near,
                !moonAltitude, round(moon), LunarAngles.AltLimb.Lower, !sunAltitude, round(sun), LunarAngles.AltLimb.Lower, Air);
        }

        private static void assertRecovered(LunarSolution solution, LunarPrediction truth)
        {
            Assert.InRange((solution.Time.UT1 - truth.Time.UT1).ToSeconds(), -1, 1);
            // Degrees times 60 gives arcminutes, so the bound is ±0.1'.
            Assert.InRange(Angle.RadiansToDegrees(solution.Observer.Lat - truth.Observer.Lat) * 60, -0.1, 0.1);
            Assert.InRange(Angle.RadiansToDegrees(solution.Observer.Lon - truth.Observer.Lon) * 60, -0.1, 0.1);
        }

        [Fact]
        public void DistanceAloneGivesTime()
        {
            // 20 + 5/60 = 20.0833 h, five minutes after the 20 h starting prediction.
            LunarPrediction truth = predict(20 + 5 / 60.0, Guess);
            assertRecovered(new LinearSolution(predict(20, Guess), observe(truth, true, false, false)), truth);
        }

        [Fact]
        public void OneAltitudeGivesTime()
        {
            LunarPrediction truth = predict(20 + 5 / 60.0, Guess);
            // First from the Sun's altitude alone, then from the Moon's alone.
            assertRecovered(new LinearSolution(predict(20, Guess), observe(truth, false, false, true)), truth);
            assertRecovered(new LinearSolution(predict(20, Guess), observe(truth, false, true, false)), truth);
        }

        [Fact]
        public void AlmanacSolutionGivesTimeAndPlace()
        {
            // Adds 10' to both latitude and longitude of the guess, so the place itself must be
            // found.
            ObsLatLon place = new ObsLatLon(Guess.Lat + Angle.DmsToRad(0, 10, 0), Guess.Lon + Angle.DmsToRad(0, 10, 0), 10);
            LunarPrediction truth = predict(20 + 5 / 60.0, place);
            // All three readings are given, since both time and place are unknown.
            assertRecovered(new AlmanacSolution(predict(20, Guess), observe(truth, true, true, true)), truth);
        }
    }
}
