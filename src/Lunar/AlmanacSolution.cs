using System;
using System.Linq;
using HirosePS.SofaJpl;

namespace Lunar
{
    // This class derives from LunarSolution and reduces lunar observations to
    // time and position (latitude, longitude) by iteration:
    // (1) With a lunar distance alone, the time is improved.
    // (2) With a lunar distance and two altitudes, position and time are solved.
    // (3) With no lunar distance and exactly one altitude, a time sight is solved.
    // The number of iterations is limited by MaxIterations.
    internal class AlmanacSolution : LunarSolution
    {
        private int _iterations;
        protected int _maxIterations = 20;

        public AlmanacSolution(LunarPrediction predicted, LunarAngles observed)
            : base(predicted, observed)
        {
            double moonElRes, targetElRes, distanceRes;

            // Residuals are taken before the loop, so an observation that already agrees with the
            // prediction leaves _iterations at 0 and changes nothing.
            getResiduals(out moonElRes, out targetElRes, out distanceRes);
            _iterations = 0;
            // iterate until all residuals are below accuracy or maxIterations iterations have been made
            while ((Math.Abs(moonElRes) > _predicted.Accuracy ||
                    Math.Abs(targetElRes) > _predicted.Accuracy ||
                    Math.Abs(distanceRes) > _predicted.Accuracy))
            {
                // If the limit is hit, the constructor returns with the last improved time and
                // position and no error. Callers must compare Iterations with MaxIterations to
                // tell that it did not converge.
                if (_iterations >= _maxIterations)
                {
                    // to many iterations. return anyway.
                    return;
                }
                improve(moonElRes, targetElRes, distanceRes);
                _iterations++;
                getResiduals(out moonElRes, out targetElRes, out distanceRes);
            }
        }

        /// <summary>
        /// Setting this after construction has no effect, because the iteration runs inside the
        /// constructor with the default of 20.
        /// </summary>
        public int MaxIterations
        {
            get { return _maxIterations; }
            set { _maxIterations = value; }
        }

        public int Iterations
        {
            get { return _iterations; }
        }

        /// <summary>
        /// Each residual is the observed value, reduced to topocentric, unrefracted and centre of
        /// body, minus the predicted value. A missing observation gives a residual of 0, so it
        /// never holds the loop open.
        /// </summary>
        private void getResiduals(out double moonElRes, out double targetElRes, out double distanceRes)
        {
            double moonRefUnrefEl;
            if (_observed.NoMoonAltObs)
                moonElRes = 0d;
            else
            {
                // Refraction is removed first and then the semidiameter is taken off for the limb
                // that was observed, so the result can be compared with the predicted centre
                // elevation.
                moonRefUnrefEl = _atmosphere.Unrefract(_observed.MoonRefAlt) - _predicted.MoonTopoUnrefSD(_observed.MoonAltLimb);
                moonElRes = moonRefUnrefEl - Predicted.MoonTopoUnref.El;
            }

            double targetRefUnrefEl;
            if (_observed.NoTargetAltObs)
                targetElRes = 0d;
            else
            {
                targetRefUnrefEl = _atmosphere.Unrefract(_observed.TargetRefAlt) - _predicted.TargetTopoUnrefSD(_observed.TargetAltLimb);
                targetElRes = targetRefUnrefEl - Predicted.TargetTopoUnref.El;
            }

            double refUnrefLunarDist;
            if (_observed.NoDistObs)
                distanceRes = 0d;
            else
            {
                // The distance is brought to centre-to-centre by removing both refracted
                // semidiameters. Then the predicted refraction effect (unrefracted minus refracted
                // distance) is added, which makes it comparable with TopoUnrefLD.
                refUnrefLunarDist = _observed.RefLunarDist - _predicted.MoonTopoRefSD(_observed.MoonDistLimb)
                                    - _predicted.TargetTopoRefSD(_observed.TargetDistLimb)
                                    + (_predicted.TopoUnrefLD - _predicted.TopoRefLD());
                distanceRes = refUnrefLunarDist - Predicted.TopoUnrefLD;
            }
        }

        // ============================= Methods ==================================

        private void improve(double moonElRes, double targetElRes, double lunarDistRes)
        {

            // The rules checked here allow three cases: a time sight with one altitude, a distance
            // with no altitude, or a distance with two altitudes. Any other mix throws on the
            // first improve call, but only if a residual was above the accuracy.
            if (_observed.NoDistObs)
            {
                // if no lunar distances are observed, there must be an altitude of exactly
                // one body.
                if (_observed.NoMoonAltObs == _observed.NoTargetAltObs)
                    throw new Exception("If lunar distance is blank, there must be exactly one altitude observation.");
                // if moonAlt is blank, then we want the one for the target
                solveTimeSight(moonElRes, targetElRes); // only one should be nonzero

            }
            else
            {
                if (_observed.NoMoonAltObs != _observed.NoTargetAltObs)
                    throw new Exception("If lunar distance was observed, there must be zero or two altitude observations.");
                if (!(_observed.NoMoonAltObs || _observed.NoTargetAltObs))
                {
                    // If lunar distance and two altitude observations are made, the location
                    // can be updated.
                    solveForPosition(moonElRes, targetElRes);
                   
                    // Recalculate predicted values and the distance residual for new observer.
                    _predicted = new LunarPrediction(_predicted, _time, _observer);
                    getResiduals(out moonElRes, out targetElRes, out lunarDistRes);
                }
                // Now fix time so the lunar distance will be zero for time and
                // position.
                _time = new ObsTime(_time, new Duration(lunarDistRes / _predicted.TopoUnrefLDRate), _observer);
            }
            // Update predicted values, note especially that the azimuths of Moon and Target have changed.
            _predicted = new LunarPrediction(_predicted, _time, _observer);
        }

        /// <summary>
        /// This is a least-squares step for two lines of position. denom goes to 0 when the two
        /// azimuths are equal or opposite, because then the lines are parallel.
        /// </summary>
        private void solveForPosition(double moonElRes, double targetElRes)
        {
            // Table 20 of Bowditch 2002, solved as simultaneous equations:
            //      - φ = moonElRes * cos(Moon Az) + targetElRes * cos(Target Az)
            //      - λ = moonElRes * sin(Moon Az) + targetElRes * sin(Target Az)
            double moonAzSin = Math.Sin(_predicted.MoonTopoUnref.Az);
            double targetAzSin = Math.Sin(_predicted.TargetTopoUnref.Az);
            double moonAzCos = Math.Cos(_predicted.MoonTopoUnref.Az);
            double targetAzCos = Math.Cos(_predicted.TargetTopoUnref.Az);
            double moonAzSin2 = moonAzSin * moonAzSin;   // save a couple of transcendental function calls
            double targetAzSin2 = targetAzSin * targetAzSin;
            double moonAzCos2 = moonAzCos * moonAzCos; // save a couple of transcendental function calls
            double targetAzCos2 = targetAzCos * targetAzCos;
            double sumCos2 = moonAzCos2 + targetAzCos2;
            double cosByCos = moonAzCos * moonAzSin + targetAzCos * targetAzSin;
            double sumSin2 = moonAzSin2 + targetAzSin2;
            double phi = moonElRes * moonAzCos + targetElRes * targetAzCos;
            double lambda = moonElRes * moonAzSin + targetElRes * targetAzSin;

            double denom = sumCos2 * sumSin2 - cosByCos * cosByCos;
            // The longitude step is divided by cos(latitude) to turn an east-west angle into a
            // longitude change, so near the poles it grows large.
            double lon = _observer.Lon + (sumCos2 * lambda - cosByCos * phi) / (denom * Math.Cos(_observer.Lat));
            double lat = _observer.Lat + (sumSin2 * phi - cosByCos * lambda) / denom;
            _observer = new ObsLatLon(lat, lon, _observer.Height);
        }

        // Time sight: the time is adjusted from the altitude residual of exactly one body.
        private void solveTimeSight(double moonElRes, double targetElRes)
        {
            double elDerivative;
            Duration timeAdjust;

            // will add timeCorrection
            if (!_observed.NoMoonAltObs)
            {
                // The elevation rate is taken as proportional to sin(Az) * cos(lat). It is zero
                // when the body is on the meridian, which makes the time step divide by zero.
                elDerivative = Math.Sin(_predicted.MoonTopoUnref.Az) * Math.Cos(_observer.Lat);
                if (_predicted.MoonIsMoon)
                {
                    // the Moon's hour angle changes more slowly than the other bodies'
                    elDerivative = elDerivative * Math.PI * 2 * 14.5 / 15;
                }
                else
                {
                    elDerivative = elDerivative * 2 * Math.PI;
                }

                timeAdjust = new Duration(moonElRes / elDerivative);
            }
            else
            {
                elDerivative = Math.Sin(_predicted.TargetTopoUnref.Az) * Math.Cos(_observer.Lat);
                elDerivative = elDerivative * 2 * Math.PI;
                timeAdjust = new Duration(targetElRes / elDerivative);
            }

            _time = new ObsTime(_time, timeAdjust, _observer);
        }
    }
}
