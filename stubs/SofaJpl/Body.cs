// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Solar system bodies and stars. Positions in km, velocities in
// km/day, ICRS axes, TDB.
using System;

namespace HirosePS.SofaJpl
{
    public abstract class Body
    {
        private readonly string _name;
        private double _radius;
        private readonly Ephemeris _ephemeris;

        protected Body(string name, double radius, Ephemeris ephemeris)
        {
            _name = name;
            _radius = radius;
            _ephemeris = ephemeris;
        }

        public string Name { get { return _name; } }

        /// <summary>Radius, km.</summary>
        public double Radius { get { return _radius; } set { _radius = value; } }

        public abstract bool IsSolarSystemBody { get; }
        public virtual bool IsSun { get { return false; } }

        protected Ephemeris Ephemeris { get { return _ephemeris; } }

        public abstract PVVector Barycentric(JulianDate tdb);

        public PVVector Heliocentric(JulianDate tdb)
        {
            return Barycentric(tdb) - _ephemeris.Barycentric(JplEphemeris.Body.Sun, tdb);
        }

        public PVVector GeocentricGeometric(JulianDate tdb)
        {
            return Barycentric(tdb) - _ephemeris.Barycentric(JplEphemeris.Body.Earth, tdb);
        }

        /// <summary>From the observer's geocentric GCRS state.</summary>
        public PVVector TopocentricGeometric(JulianDate tdb, PVVector observer)
        {
            return GeocentricGeometric(tdb) - observer;
        }

        public Vector GeocentricAstrometric(JulianDate tdb) { throw new NotImplementedException(); }
        public Vector TopocentricAstrometric(JulianDate tdb, Vector observer) { throw new NotImplementedException(); }
        public Vector GeocentricApparent(JulianDate tdb) { throw new NotImplementedException(); }
        public Vector TopocentricApparent(JulianDate tdb, PVVector observer) { throw new NotImplementedException(); }
    }

    public abstract class SolarSystemBody : Body
    {
        protected SolarSystemBody(string name, double radius, Ephemeris ephemeris) : base(name, radius, ephemeris) { }

        public override bool IsSolarSystemBody { get { return true; } }
    }

    public class JplBody : SolarSystemBody
    {
        private static readonly string[] _names =
            { "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune", "Pluto", "Moon", "Sun", "Earth-Moon barycenter" };
        private static readonly double[] _radii =
            { 2439.7, 6051.8, 6378.1366, 3396.19, 71492, 60268, 25559, 24764, 1188.3, 1737.4, 696000, 0 };

        private readonly JplEphemeris.Body _body;
        private readonly double _accuracy;

        public JplBody(JplEphemeris.Body body, JplEphemeris ephemeris, double accuracy)
            : base(_names[(int)body], _radii[(int)body], ephemeris)
        {
            _body = body;
            _accuracy = accuracy;
        }

        public override bool IsSun { get { return _body == JplEphemeris.Body.Sun; } }

        public override PVVector Barycentric(JulianDate tdb) { return Ephemeris.Barycentric(_body, tdb); }
    }

    public class Star : Body
    {
        public Star(JulianDate epoch, double raHours, double decDegrees, double parallax, double pmRA, double pmDec,
            double radialVelocity, Ephemeris ephemeris, string name) : base(name, 0, ephemeris) { throw new NotImplementedException(); }

        public override bool IsSolarSystemBody { get { return false; } }

        public override PVVector Barycentric(JulianDate tdb) { throw new NotImplementedException(); }
    }

    public class HipparcosStar : Star
    {
        public HipparcosStar(double raDegrees, double decDegrees, double parallax, double pmRA, double pmDec,
            JplEphemeris ephemeris, string name, int hipNumber)
            : base(null, 0, 0, 0, 0, 0, 0, ephemeris, name) { throw new NotImplementedException(); }
    }
}
