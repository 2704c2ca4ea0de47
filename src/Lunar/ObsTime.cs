using System;
using HirosePS.SofaJpl;

namespace Lunar
{
    /// <summary>
    /// The time of an observation in the scale it was typed in, with UT1, TT and TDB.
    /// </summary>
    class ObsTime
    {
        public enum TimeScale { UTC, UT1, TT, GAT, LAT, LMT }

        public ObsTime(TimeScale scale, TimeFields fields, Duration deltaT, Duration ut1MinusUtc,
            ObsLatLon observer, JplEphemeris ephemeris)
        {
            throw new NotImplementedException();
        }

        public ObsTime(ObsTime time, Duration correction, ObsLatLon observer)
        {
            throw new NotImplementedException();
        }

        public TimeScale Scale { get { throw new NotImplementedException(); } }
        public bool JulianCalendar { get { throw new NotImplementedException(); } }
        public double Resolution { get { throw new NotImplementedException(); } }
        public JulianDate UT1 { get { throw new NotImplementedException(); } }
        public JulianDate TT { get { throw new NotImplementedException(); } }
        public JulianDate TDB { get { throw new NotImplementedException(); } }
        public Duration DeltaT() { throw new NotImplementedException(); }
        public JulianDate GreenwichApparentTime() { throw new NotImplementedException(); }
    }
}
