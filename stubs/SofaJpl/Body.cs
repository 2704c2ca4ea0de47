// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Solar system bodies and stars.
using System;

namespace HirosePS.SofaJpl
{
    public abstract class Body
    {
        public string Name { get { throw new NotImplementedException(); } }
        public double Radius { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool IsSolarSystemBody { get { throw new NotImplementedException(); } }
        public bool IsSun { get { throw new NotImplementedException(); } }

        public PVVector Barycentric(JulianDate tdb) { throw new NotImplementedException(); }
        public PVVector Heliocentric(JulianDate tdb) { throw new NotImplementedException(); }
        public PVVector GeocentricGeometric(JulianDate tdb) { throw new NotImplementedException(); }
        public PVVector TopocentricGeometric(JulianDate tdb, PVVector observer) { throw new NotImplementedException(); }
        public Vector GeocentricAstrometric(JulianDate tdb) { throw new NotImplementedException(); }
        public Vector TopocentricAstrometric(JulianDate tdb, Vector observer) { throw new NotImplementedException(); }
        public Vector GeocentricApparent(JulianDate tdb) { throw new NotImplementedException(); }
        public Vector TopocentricApparent(JulianDate tdb, PVVector observer) { throw new NotImplementedException(); }
    }

    public abstract class SolarSystemBody : Body
    {
    }

    public class JplBody : SolarSystemBody
    {
        public JplBody(JplEphemeris.Body body, JplEphemeris ephemeris, double accuracy) { throw new NotImplementedException(); }
    }

    public class Star : Body
    {
        public Star(JulianDate epoch, double raHours, double decDegrees, double parallax, double pmRA, double pmDec,
            double radialVelocity, Ephemeris ephemeris, string name) { throw new NotImplementedException(); }
    }

    public class HipparcosStar : Star
    {
        public HipparcosStar(double raDegrees, double decDegrees, double parallax, double pmRA, double pmDec,
            JplEphemeris ephemeris, string name, int hipNumber)
            : base(null, 0, 0, 0, 0, 0, 0, ephemeris, name) { throw new NotImplementedException(); }
    }
}
