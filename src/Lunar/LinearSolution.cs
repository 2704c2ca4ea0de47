using System;
using System.Windows.Forms;
using HirosePS.SofaJpl;

namespace Lunar
{
    /// <summary>
    /// Corrects an estimated observer location, moon time and target time
    /// by applying a linear algorithm repeatedly.
    /// </summary>
    class LinearSolution : LunarSolution
    {
        /// <summary>
        /// Number of iterations required to improve estimated location and time
        /// to desired accuracy.
        /// </summary>
        private int _iterations;

        /// <summary>
        /// The maximum number of iterations to try before failing.
        /// </summary>
        protected int _maxIterations = 20;

        /// <summary>
        /// The whole iteration runs inside the constructor, so MaxIterations and Iterations only
        /// matter after it has finished.
        /// </summary>
        public LinearSolution(LunarPrediction predicted,
            LunarAngles observed) : base(predicted, observed)
        {
            double moonElRes;
            double targetElRes;
            double lunarDistRes;

            // Get the residuals that compare the observations to the predictions
            // that use the estimates from the frontend.
            this.getResiduals(out moonElRes, out targetElRes, out lunarDistRes);

            _iterations = 0;
            try
            {
                // Refine the estimates repeatedly until the requested accuracy
                // can be attained.
                while (Math.Abs(moonElRes) > _predicted.Accuracy ||
                    Math.Abs(targetElRes) > _predicted.Accuracy ||
                    Math.Abs(lunarDistRes) > _predicted.Accuracy)
                {
                    // Checked before improving, so at most _maxIterations corrections are applied;
                    // with 20, a 21st pass throws.
                    if (_iterations >= _maxIterations)
                    {
                        throw new Exception(
                            "Solution does not have the requested accuracy.");
                    }

                    // Apply linear Taylor series.
                    this.improve(moonElRes, targetElRes, lunarDistRes);

                    // One more iteration.
                    _iterations += 1;

                    // Get the residuals that compare the observations to the predictions
                    // that use the estimates from the previous iteration.
                    this.getResiduals(out moonElRes, out targetElRes,
                        out lunarDistRes);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Nonfatal Error");
            }
        }

        /// <summary>
        /// The setter has no effect on a solution that already exists, because its iterations ran
        /// in the constructor.
        /// </summary>
        public int MaxIterations
        {
            get
            {
                return _maxIterations;
            }
            set
            {
                _maxIterations = value;
            }
        }

        public int Iterations
        {
            get
            {
                return _iterations;
            }
        }

        /// <summary>
        /// Subtracts the current estimates from the observations.
        /// </summary>
        private void getResiduals(out double moonElRes, out double targetElRes,
            out double distanceRes)
        {
            double validElevation;

            // Each residual is observed minus predicted, and improve adds corrections in that same
            // sense.
            if (_observed.NoMoonAltObs)
            {
                // No moon altitude observation, so there is no residual.
                moonElRes = 0.0;
            }
            else
            {
                // Moon altitude has been properly observed.
                validElevation = _observed.MoonUnrefAlt -
                    _predicted.MoonTopoUnrefSD(_observed.MoonAltLimb);
                moonElRes = validElevation - Predicted.MoonTopoUnref.El;
            }

            if (_observed.NoTargetAltObs)
            {
                // No target altitude observation, so there is no residual.
                targetElRes = 0.0;
            }
            else
            {
                // Target altitude has been properly observed.
                validElevation = _observed.TargetUnrefAlt -
                    _predicted.TargetTopoUnrefSD(_observed.TargetAltLimb);
                targetElRes = validElevation - Predicted.TargetTopoUnref.El;
            }

            if (_observed.NoDistObs)
            {
                // No lunar distance.
                distanceRes = 0.0;
            }
            else
            {
                // Lunar distance measured.
                double validDistance = _predicted.TopoRefLD() +
                    _predicted.MoonTopoRefSD(_observed.MoonDistLimb) +
                    _predicted.TargetTopoRefSD(_observed.TargetDistLimb);
                distanceRes = _observed.RefLunarDist - validDistance;
            }
        }

        /// <summary>
        /// Corrects the estimates using a linear (first-order) Taylor
        /// series based on the residuals.  Observer position and predicted
        /// times are improved together.
        /// </summary>
        /// <param name="moonElRes">Moon elevation residual, in radians.</param>
        /// <param name="targetElRes">Target elevation residual, in radians.</param>
        /// <param name="lunarDistRes">Lunar distance residual, in radians.</param>
        private void improve(double moonElRes,
            double targetElRes, double lunarDistRes)
        {
            // The following variables are used to construct the partial
            // derivatives that show how sensitive the residuals are to
            // changes in the time and/or observer position.
            double moonAzimuth = 0.0;
            // These stay 0 when their altitude is not observed; improve's checks ensure the zero
            // rows never enter the 3x3 system.
            double moonAzimuthCosine = 0.0;
            double moonAzimuthSine = 0.0;
            double moonTimeSense = 0.0;
            double targetAzimuth = 0.0;
            double targetAzimuthCosine = 0.0;
            double targetAzimuthSine = 0.0;
            double targetTimeSense = 0.0;

            if (!_observed.NoMoonAltObs)
            {
                // Get sensitivities by which elevations change if observer
                // is moved north or east, or if the moon time is changed.
                moonAzimuth = _predicted.MoonTopoUnref.Az;
                moonAzimuthCosine = Math.Cos(moonAzimuth);
                // East sensitivity is scaled by cos(latitude), since a given longitude change
                // moves the observer less at higher latitude.
                moonAzimuthSine = Math.Sin(moonAzimuth) *
                    Math.Cos(_observer.Lat);
                
                if (_predicted.MoonIsMoon)
                {
                    // This is a regular moon-target pair, so the time
                    // sensitivity uses moon sidereal rate (14.5 / 15).
                    moonTimeSense = moonAzimuthSine *
                        Math.PI * 2.0 * 14.5 / 15.0;
                }
                else
                {
                    // This is an artificial moon-target pair, such as
                    // the Sun and a star, so the time sensitivity
                    // must use a day instead.
                    moonTimeSense = moonAzimuthSine *
                        Math.PI * 2.0;
                }
            }

            if (!_observed.NoTargetAltObs)
            {
                // Get sensitivities by which elevations change if observer
                // is moved north or east, or if target time is changed.
                targetAzimuth = _predicted.TargetTopoUnref.Az;
                targetAzimuthCosine = Math.Cos(targetAzimuth);
                targetAzimuthSine = Math.Sin(targetAzimuth) *
                    Math.Cos(_observer.Lat);
                // Target sidereal rate is 1 day.
                targetTimeSense = targetAzimuthSine * Math.PI * 2.0;
            }
            
            double northMoonDistanceSense;
            double eastMoonDistanceSense;
            double timeMoonDistanceSense;
            Duration timeCorrection;
            double northLatitudeCorrection;
            double eastLongitudeCorrection;

            if (!_observed.NoDistObs)
            {
                // Get sensitivities by which lunar distance changes if observer
                // is moved north or east or if moon and/or target time is changed.
                northMoonDistanceSense = (
                    _predicted.TopoUnrefLDNudgedNorth - _predicted.TopoUnrefLD) /
                    LunarPrediction.Nudge;
                eastMoonDistanceSense = (
                    _predicted.TopoUnrefLDNudgedEast - _predicted.TopoUnrefLD) /
                    LunarPrediction.Nudge;

                // Sensitivity of the lunar distance to a change of time.
                timeMoonDistanceSense = _predicted.TopoUnrefLDRate;

                // Distance with exactly one altitude gives two equations in three unknowns, so it
                // is rejected.
                if (_observed.NoMoonAltObs != _observed.NoTargetAltObs)
                {
                    // If user is entering a lunar distance, must have either
                    // both altitudes or none.
                    throw new Exception(
                        "If lunar distance is entered, a single altitude is illegal.");
                }

                if (_observed.NoMoonAltObs)
                {
                    // Lunar distance only.
                    // Time is the only variable.
                    timeCorrection = new Duration(
                        lunarDistRes / timeMoonDistanceSense);
                    northLatitudeCorrection = 0.0;
                    eastLongitudeCorrection = 0.0;
                    // No position corrections.
                }
                else
                {
                    // Lunar distance and both altitudes.
                    // Latitude, longitude and time are all variables.
                    double[,] equations = new double[,] { {
                            moonAzimuthCosine, moonAzimuthSine, moonTimeSense,
                            moonElRes
                        }, {
                            targetAzimuthCosine, targetAzimuthSine, targetTimeSense,
                            targetElRes
                        }, {
                            northMoonDistanceSense, eastMoonDistanceSense, timeMoonDistanceSense,
                            lunarDistRes
                        } };

                    LinearSolution.solveEquations(equations);
                    // The solution is read from the diagonal, where solveEquations leaves it.
                    northLatitudeCorrection = equations[0, 0];
                    eastLongitudeCorrection = equations[1, 1];
                    timeCorrection = new Duration(equations[2, 2]);
                }
            }
            else
            {
                // Without a distance, exactly one altitude is allowed; both or none would leave
                // the time undetermined or contradictory.
                if (_observed.NoMoonAltObs == _observed.NoTargetAltObs)
                {
                    // If user is not entering a lunar distance, must also have exactly one set
                    // of altitudes.
                    throw new Exception(
                        "If lunar distance is blank, there must be exactly one " +
                        "altitude observation.");
                }

                if (_observed.NoTargetAltObs)
                {
                    // Moon altitude only.
                    // Time is the only variable.
                    timeCorrection = new Duration(
                        moonElRes / moonTimeSense);
                    northLatitudeCorrection = 0.0;
                    eastLongitudeCorrection = 0.0;
                    // No position corrections.
                }
                else
                {
                    // Target altitude only.
                    timeCorrection = new Duration(
                        targetElRes / targetTimeSense);
                    northLatitudeCorrection = 0.0;
                    eastLongitudeCorrection = 0.0;
                    // No position corrections.
                }
            }

            // Send in corrected observer position.
            _observer = new ObsLatLon(
                northLatitudeCorrection + _observer.Lat,
                eastLongitudeCorrection + _observer.Lon,
                _observer.Height);

            // Send in corrected time.
            _time = new ObsTime(_time, timeCorrection, _observer);

            // Regenerate the predicted location using the corrected observer position and
            // time estimate.
            _predicted = new LunarPrediction(_predicted, _time, _observer);
        }

        /// <summary>
        /// Solves n equations in n unknowns using Gaussian elimination with
        /// partial pivoting.  The solution is put on the diagonal of the a
        /// matrix when the method is done.
        /// </summary>
        /// <param name="a">The 2-dimensional matrix where the equations parameters are.</param>
        private static void solveEquations(double[,] a)
        {
            // Stops one row early because the last row has no rows below it to eliminate.
            for (int j = 0; j < a.GetUpperBound(0); j++)
            {
                // Find the pivot row.
                double maxAbsolute = Math.Abs(a[j, j]);
                int row = j;
                for (int i = j + 1; i <= a.GetUpperBound(0); i++)
                {
                    if (Math.Abs(a[i, j]) > maxAbsolute)
                    {
                        maxAbsolute = Math.Abs(a[i, j]);
                        row = i;
                    }
                }

                if (row != j)
                {
                    // Columns left of j are already zero in both rows, so the swap starts at j.
                    for (int k = j; k <= a.GetUpperBound(1); k++)
                    {
                        double temp = a[j, k];
                        a[j, k] = a[row, k];
                        a[row, k] = temp;
                    }
                }

                for (int i = j + 1; i <= a.GetUpperBound(0); i++)
                {
                    double re = a[i, j] / a[j, j];
                    for (int k = j; k <= a.GetUpperBound(1); k++)
                    {
                        a[i, k] -= a[j, k] * re;
                    }
                }
            }

            // Bottom-up: each a[k,k] for k > i already holds its unknown when row i uses it. The
            // last column is the right-hand side.
            for (int i = a.GetUpperBound(0); i >= 0; i--)
            {
                double sum = 0.0;
                for (int k = i + 1; k <= a.GetUpperBound(1) - 1; k++)
                {
                    sum += a[i, k] * a[k, k];
                }
                a[i, i] = (a[i, a.GetUpperBound(1)] - sum) / a[i, i];
            }
        }
    }
}
