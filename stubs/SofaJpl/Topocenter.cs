// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. The observer's place on the WGS84 ellipsoid.
using System;

namespace HirosePS.SofaJpl
{
    public class Topocenter
    {
        public Topocenter(double lat, double lon, double heightMeters) { throw new NotImplementedException(); }

        /// <summary>ITRS position, km.</summary>
        public Vector ToVector() { throw new NotImplementedException(); }

        /// <summary>GCRS position (km) and velocity (km/day) of the observer.</summary>
        public PVVector ToPVVector(RMatrix itrsToGcrs) { throw new NotImplementedException(); }
    }
}
