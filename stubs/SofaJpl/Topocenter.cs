// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. The observer's place on the WGS84 ellipsoid (ERFA gd2gc).
using System;

namespace HirosePS.SofaJpl
{
    public class Topocenter
    {
        // Earth rotation rate, radians per UT1 day (IERS Conventions)
        private const double _omega = 2.0 * Math.PI * 1.00273781191135448;

        private readonly Vector _itrs;

        /// <summary>Geodetic latitude and east longitude (radians), height above the ellipsoid (m).</summary>
        public Topocenter(double lat, double lon, double heightMeters)
        {
            double[] xyz = new double[3];
            if (Erfa.eraGd2gc(1, lon, lat, heightMeters, xyz) != 0)
                throw new ArgumentException("Latitude or height out of range.");
            _itrs = new Vector(xyz[0], xyz[1], xyz[2]) / 1000.0;
        }

        /// <summary>ITRS position, km.</summary>
        public Vector ToVector() { return _itrs; }

        /// <summary>GCRS position (km) and velocity of the Earth's rotation (km/day).</summary>
        public PVVector ToPVVector(RMatrix itrsToGcrs)
        {
            Vector velocity = new Vector(0, 0, _omega).Cross(_itrs);
            return new PVVector(itrsToGcrs * _itrs, itrsToGcrs * velocity);
        }
    }
}
