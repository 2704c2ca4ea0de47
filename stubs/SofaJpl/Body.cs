// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Solar system bodies and stars: geometric, astrometric (light
// time) and apparent (the Sun's light deflection and aberration, ERFA ld and ab) places.
// Positions in km, velocities in km/day, ICRS axes, TDB.
using System;

namespace HirosePS.SofaJpl
{
    public abstract class Body
    {
        private const double _c = 299792.458 * 86400.0;      // km/day
        protected const double _au = 149597870.7;              // km

        private readonly string _name;
        private double _radius;
        private readonly Ephemeris _ephemeris;
        private readonly double _accuracy;

        protected Body(string name, double radius, Ephemeris ephemeris, double accuracy)
        {
            _name = name;
            _radius = radius;
            _ephemeris = ephemeris;
            _accuracy = accuracy;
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
            return Barycentric(tdb) - earth(tdb);
        }

        /// <summary>From the observer's geocentric GCRS state.</summary>
        public PVVector TopocentricGeometric(JulianDate tdb, PVVector observer)
        {
            return GeocentricGeometric(tdb) - observer;
        }

        public Vector GeocentricAstrometric(JulianDate tdb)
        {
            return astrometric(tdb, earth(tdb).Position);
        }

        /// <summary>From the observer's geocentric GCRS position.</summary>
        public Vector TopocentricAstrometric(JulianDate tdb, Vector observer)
        {
            return astrometric(tdb, earth(tdb).Position + observer);
        }

        public Vector GeocentricApparent(JulianDate tdb)
        {
            return apparent(tdb, earth(tdb));
        }

        /// <summary>From the observer's geocentric GCRS state.</summary>
        public Vector TopocentricApparent(JulianDate tdb, PVVector observer)
        {
            return apparent(tdb, earth(tdb) + observer);
        }

        private PVVector earth(JulianDate tdb) { return _ephemeris.Barycentric(JplEphemeris.Body.Earth, tdb); }

        /// <summary>
        /// The body when its light left it, seen from the barycentric observer position; the
        /// light time is iterated until it moves the body by less than the accuracy.
        /// </summary>
        protected virtual Vector astrometric(JulianDate tdb, Vector observer)
        {
            Vector p = Barycentric(tdb).Position - observer;
            for (int i = 0; i < 10; i++)
            {
                Vector q = Barycentric(tdb - new Duration(p.Modulus() / _c)).Position - observer;
                bool done = (q - p).Modulus() <= _accuracy * q.Modulus();
                p = q;
                if (done) break;
            }
            return p;
        }

        /// <summary>The astrometric place deflected by the Sun and aberrated, at its distance.</summary>
        private Vector apparent(JulianDate tdb, PVVector observer)
        {
            Vector p = astrometric(tdb, observer.Position);
            double distance = p.Modulus();
            Vector u = p / distance;
            Vector e = observer.Position - _ephemeris.Barycentric(JplEphemeris.Body.Sun, tdb).Position;
            double em = e.Modulus() / _au;
            if (!IsSun)
            {
                double[] deflected = new double[3];
                Erfa.eraLd(1.0, array(u), array((e + p).Unit()), array(e.Unit()), em,
                    1e-6 / Math.Max(em * em, 1.0), deflected);
                u = new Vector(deflected[0], deflected[1], deflected[2]);
            }
            Vector v = observer.Velocity / _c;
            double[] aberrated = new double[3];
            Erfa.eraAb(array(u), array(v), em, Math.Sqrt(1.0 - v.Dot(v)), aberrated);
            return new Vector(aberrated[0], aberrated[1], aberrated[2]) * distance;
        }

        private static double[] array(Vector v) { return new[] { v.X, v.Y, v.Z }; }
    }

    public abstract class SolarSystemBody : Body
    {
        protected SolarSystemBody(string name, double radius, Ephemeris ephemeris, double accuracy)
            : base(name, radius, ephemeris, accuracy) { }

        public override bool IsSolarSystemBody { get { return true; } }
    }

    public class JplBody : SolarSystemBody
    {
        private static readonly string[] _names =
            { "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune", "Pluto", "Moon", "Sun" };
        private static readonly double[] _radii =
            { 2439.7, 6051.8, 6378.1366, 3396.19, 71492, 60268, 25559, 24764, 1188.3, 1737.4, 696000 };

        private readonly JplEphemeris.Body _body;

        /// <summary>The accuracy (radians) bounds the light-time iteration.</summary>
        public JplBody(JplEphemeris.Body body, JplEphemeris ephemeris, double accuracy)
            : base(_names[(int)body], _radii[(int)body], ephemeris, accuracy)
        {
            _body = body;
        }

        public override bool IsSun { get { return _body == JplEphemeris.Body.Sun; } }

        public override PVVector Barycentric(JulianDate tdb) { return Ephemeris.Barycentric(_body, tdb); }
    }

    /// <summary>
    /// A star moved by its space motion from its catalogue epoch (ERFA pmsafe and starpv);
    /// its catalogue place already holds the light time, so none is added.
    /// </summary>
    public class Star : Body
    {
        private const double _masToRad = Math.PI / (180.0 * 3600000.0);

        private readonly JulianDate _epoch;
        private readonly double _ra, _dec, _pmRA, _pmDec, _parallax, _radialVelocity;

        /// <summary>
        /// RA in hours, dec in degrees, parallax in mas, proper motion in RA (on the great
        /// circle) and dec in mas/yr, radial velocity in km/s.
        /// </summary>
        public Star(JulianDate epoch, double raHours, double decDegrees, double parallax, double pmRA, double pmDec,
            double radialVelocity, Ephemeris ephemeris, string name)
            : base(name, 0.0, ephemeris, 0.0)
        {
            _epoch = epoch;
            _ra = Angle.DegreesToRadians(15.0 * raHours);
            _dec = Angle.DegreesToRadians(decDegrees);
            _pmRA = pmRA * _masToRad / Math.Cos(_dec);
            _pmDec = pmDec * _masToRad;
            _parallax = parallax / 1000.0;
            _radialVelocity = radialVelocity;
        }

        public override bool IsSolarSystemBody { get { return false; } }

        public override PVVector Barycentric(JulianDate tdb)
        {
            double ra, dec, pmr, pmd, px, rv;
            Erfa.eraPmsafe(_ra, _dec, _pmRA, _pmDec, _parallax, _radialVelocity, _epoch.DatePart, _epoch.TimePart,
                tdb.DatePart, tdb.TimePart, out ra, out dec, out pmr, out pmd, out px, out rv);
            double[] pv = new double[6];
            Erfa.eraStarpv(ra, dec, pmr, pmd, px, rv, pv);
            return new PVVector(new Vector(pv[0], pv[1], pv[2]) * _au, new Vector(pv[3], pv[4], pv[5]) * _au);
        }

        protected override Vector astrometric(JulianDate tdb, Vector observer)
        {
            return Barycentric(tdb).Position - observer;
        }
    }

    /// <summary>A Hipparcos catalogue star: degrees, mas and mas/yr at epoch J1991.25.</summary>
    public class HipparcosStar : Star
    {
        public HipparcosStar(double raDegrees, double decDegrees, double parallax, double pmRA, double pmDec,
            JplEphemeris ephemeris, string name, int hipNumber)
            : base(JulianDate.FromJulianEpoch(1991.25), raDegrees / 15.0, decDegrees, parallax, pmRA, pmDec, 0.0,
                ephemeris, name) { }
    }
}
