using System.Linq;
using HirosePS.SofaJpl;

namespace Lunar
{
    // Base for solutions of lunar observations. Holds the chronometer time, the
    // observer location, the predicted and the observed values.
    abstract internal class LunarSolution
    {
        protected ObsTime _time;                // chronometer time
        protected ObsLatLon _observer;          // observer location
        protected LunarPrediction _predicted;   // initial predicted values, from either JPL or almanac
        protected LunarAngles _observed;        // observed values
        protected double _accuracy;             // angular accuracy of results
        protected Atmosphere _atmosphere;       // how is the light refracted in the atmosphere

        /// <summary>
        /// Every field is copied from the prediction, so the solution starts at the prediction's
        /// time, place, accuracy and atmosphere. Subclasses then move _time and _observer away from
        /// these starting values.
        /// </summary>
        public LunarSolution(LunarPrediction predicted, LunarAngles observed)
        {
            _time = predicted.Time;
            _observer = predicted.Observer;
            _predicted = predicted;
            _observed = observed;
            _accuracy = predicted.Accuracy;
            _atmosphere = predicted.Atmosphere;
        }

        // properties
        public ObsTime Time { get { return _time; } }
        public ObsLatLon Observer { get { return _observer; } }
        /// <summary>
        /// Subclasses may replace this with a new prediction, so callers see the one made for the
        /// final time and observer.
        /// </summary>
        public LunarPrediction Predicted { get { return _predicted; } }
    }
}
