using System;
using HirosePS.SofaJpl;

namespace Lunar
{
    /// <summary>
    /// The time of an observation in the scale it was typed in, with UT1, TT and TDB. UTC gives
    /// UT1 from UT1-UTC and TT from the leap-second table; the other scales use Delta T. LMT and
    /// LAT are UT1 and GAT moved by the observer's east longitude; GAT is UT1 plus the equation
    /// of time, so GAT and LAT are solved for UT1 by iteration.
    /// </summary>
    class ObsTime
    {
        public enum TimeScale { UTC, UT1, TT, GAT, LAT, LMT }

        private static readonly Duration _ttMinusTai = new Duration(32.184 / 86400.0);

        private readonly TimeScale _scale;
        private readonly bool _julianCalendar;
        private readonly double _resolution;
        private readonly Duration _ut1MinusUtc;
        private readonly ObsLatLon _observer;
        private readonly JplEphemeris _ephemeris;
        private readonly JulianDate _ut1;
        private readonly JulianDate _tt;
        private readonly JulianDate _tdb;

        /// <summary>
        /// The fields are in the given scale; UT1-UTC is null where there is no UTC (epochs).
        /// </summary>
        public ObsTime(TimeScale scale, TimeFields fields, Duration deltaT, Duration ut1MinusUtc,
            ObsLatLon observer, JplEphemeris ephemeris)
        {
            _scale = scale;
            _julianCalendar = fields.JulianCalendar;
            _resolution = fields.Resolution;
            _ut1MinusUtc = ut1MinusUtc;
            _observer = observer;
            _ephemeris = ephemeris;

            JulianDate typed = fields.ToJulianDate();
            switch (scale)
            {
                case TimeScale.UTC:
                    _ut1 = typed + ut1MinusUtc;
                    _tt = typed + Utc.TaiMinusUtc(typed) + _ttMinusTai;
                    break;
                case TimeScale.TT:
                    _tt = typed;
                    _ut1 = typed - deltaT;
                    break;
                default:
                    if (scale == TimeScale.UT1)
                        _ut1 = typed;
                    else if (scale == TimeScale.LMT)
                        _ut1 = typed - longitude();
                    else
                        _ut1 = ut1FromGat(scale == TimeScale.LAT ? typed - longitude() : typed, deltaT);
                    _tt = _ut1 + deltaT;
                    break;
            }
            _tdb = tdb();
        }

        /// <summary>Every scale moved by the correction, for the observer; the scale is kept.</summary>
        public ObsTime(ObsTime time, Duration correction, ObsLatLon observer)
        {
            _scale = time._scale;
            _julianCalendar = time._julianCalendar;
            _resolution = time._resolution;
            _ut1MinusUtc = time._ut1MinusUtc;
            _observer = observer;
            _ephemeris = time._ephemeris;
            _ut1 = time._ut1 + correction;
            _tt = time._tt + correction;
            _tdb = tdb();
        }

        public TimeScale Scale { get { return _scale; } }
        public bool JulianCalendar { get { return _julianCalendar; } }
        /// <summary>Steps per hour.</summary>
        public double Resolution { get { return _resolution; } }
        public JulianDate UT1 { get { return _ut1; } }
        public JulianDate TT { get { return _tt; } }
        public JulianDate TDB { get { return _tdb; } }

        /// <summary>TT - UT1.</summary>
        public Duration DeltaT() { return _tt - _ut1; }

        public JulianDate GreenwichApparentTime() { return _ut1 + equationOfTime(_ut1, _tt); }

        /// <summary>The time in the scale it was typed in, e.g. "2026 Dec 14 03:20:26.1 UT1".</summary>
        public override string ToString()
        {
            JulianDate time;
            switch (_scale)
            {
                case TimeScale.UTC: time = _ut1 - _ut1MinusUtc; break;
                case TimeScale.TT: time = _tt; break;
                case TimeScale.LMT: time = _ut1 + longitude(); break;
                case TimeScale.GAT: time = GreenwichApparentTime(); break;
                case TimeScale.LAT: time = GreenwichApparentTime() + longitude(); break;
                default: time = _ut1; break;
            }
            return new TimeFields(time, _resolution, _julianCalendar).ToString() + " " + _scale;
        }

        private Duration longitude() { return new Duration(_observer.Lon / (2.0 * Math.PI)); }

        private JulianDate tdb()
        {
            if (_observer == null)
                return _tt + HirosePS.SofaJpl.DeltaT.TdbMinusTt(_tt, _ut1, 0.0, new Vector(0, 0, 0));
            Vector itrs = new Topocenter(_observer.Lat, _observer.Lon, _observer.Height).ToVector();
            return _tt + HirosePS.SofaJpl.DeltaT.TdbMinusTt(_tt, _ut1, _observer.Lon, itrs);
        }

        /// <summary>
        /// GAT - UT1: the Greenwich hour angle of the apparent Sun (true equator and equinox of
        /// date) plus 12 hours, less UT1, within half a day.
        /// </summary>
        private Duration equationOfTime(JulianDate ut1, JulianDate tt)
        {
            Vector sun = new JplBody(JplEphemeris.Body.Sun, _ephemeris, 0.0).GeocentricApparent(tt);
            double eps = RMatrix.MeanObliq06(tt), dPsi = 0.0, dEps = 0.0;
            RMatrix.NutationAngles00b(tt, ref dPsi, ref dEps);
            double ra = new Spherical(RMatrix.Nutate(eps, dPsi, dEps) * RMatrix.Precess06(tt) * sun).RA;
            double days = Angle.NormPlus(Angle.Gast00b(ut1) - ra + Math.PI) / (2.0 * Math.PI) - ut1.TimePart;
            return new Duration(days - Math.Round(days));
        }

        private JulianDate ut1FromGat(JulianDate gat, Duration deltaT)
        {
            JulianDate ut1 = gat;
            for (int i = 0; i < 10; i++)
            {
                JulianDate next = gat - equationOfTime(ut1, ut1 + deltaT);
                bool done = Math.Abs((next - ut1).Days) < 1e-10;
                ut1 = next;
                if (done) break;
            }
            return ut1;
        }
    }
}
