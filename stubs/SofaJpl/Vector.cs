// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. Cartesian vectors, position-velocity pairs and spherical
// coordinates.
using System;

namespace HirosePS.SofaJpl
{
    public class Vector
    {
        private readonly double _x, _y, _z;

        public Vector(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public Vector(Spherical s)
            : this(s.Radius * Math.Cos(s.Lat) * Math.Cos(s.LonEast),
                   s.Radius * Math.Cos(s.Lat) * Math.Sin(s.LonEast),
                   s.Radius * Math.Sin(s.Lat)) { }

        /// <summary>
        /// The unit vector moved from the direction of v by angle toward the position angle pa,
        /// the inverse of PositionAngle and SeparationAngle.
        /// </summary>
        public Vector(Vector v, double pa, double angle)
        {
            Vector u = v.Unit();
            Vector east = new Vector(0, 0, 1).Cross(u).Unit();
            Vector north = u.Cross(east);
            Vector toward = north * Math.Cos(pa) + east * Math.Sin(pa);
            Vector w = u * Math.Cos(angle) + toward * Math.Sin(angle);
            _x = w._x;
            _y = w._y;
            _z = w._z;
        }

        public double X { get { return _x; } }
        public double Y { get { return _y; } }
        public double Z { get { return _z; } }

        public double Modulus() { return Math.Sqrt(Dot(this)); }

        /// <summary>The unit vector; a zero vector stays zero.</summary>
        public Vector Unit()
        {
            double r = Modulus();
            return r == 0.0 ? this : this / r;
        }

        public double Dot(Vector v) { return _x * v._x + _y * v._y + _z * v._z; }

        public Vector Cross(Vector v)
        {
            return new Vector(_y * v._z - _z * v._y, _z * v._x - _x * v._z, _x * v._y - _y * v._x);
        }

        public double SeparationAngle(Vector v)
        {
            return Math.Atan2(Cross(v).Modulus(), Dot(v));
        }

        /// <summary>
        /// Angle at this direction from the way to the frame's +Z pole to the way to v, positive
        /// toward increasing east longitude.
        /// </summary>
        public double PositionAngle(Vector v)
        {
            Vector u = Unit();
            Vector w = v.Unit();
            Vector pole = new Vector(0, 0, 1);
            return Math.Atan2(w.Dot(pole.Cross(u)), w._z - u._z * u.Dot(w));
        }

        public static Vector operator +(Vector a, Vector b) { return new Vector(a._x + b._x, a._y + b._y, a._z + b._z); }
        public static Vector operator -(Vector a, Vector b) { return new Vector(a._x - b._x, a._y - b._y, a._z - b._z); }
        public static Vector operator *(Vector a, double s) { return new Vector(a._x * s, a._y * s, a._z * s); }
        public static Vector operator /(Vector a, double s) { return new Vector(a._x / s, a._y / s, a._z / s); }
    }

    /// <summary>Position (km) and velocity (km/day).</summary>
    public class PVVector
    {
        private readonly Vector _position;
        private readonly Vector _velocity;

        public PVVector() : this(new Vector(0, 0, 0), new Vector(0, 0, 0)) { }

        public PVVector(Vector position, Vector velocity)
        {
            _position = position;
            _velocity = velocity;
        }

        public Vector Position { get { return _position; } }
        public Vector Velocity { get { return _velocity; } }

        public static PVVector operator +(PVVector a, PVVector b)
        {
            return new PVVector(a._position + b._position, a._velocity + b._velocity);
        }

        public static PVVector operator -(PVVector a, PVVector b)
        {
            return new PVVector(a._position - b._position, a._velocity - b._velocity);
        }

        public static PVVector operator /(PVVector a, double s)
        {
            return new PVVector(a._position / s, a._velocity / s);
        }
    }

    /// <summary>
    /// Longitude (right ascension), latitude (declination, elevation) and radius of a vector.
    /// In the horizon frame that RMatrix.ItrsToHor makes (x south, y east, z zenith), Az is the
    /// azimuth from north through east.
    /// </summary>
    public class Spherical
    {
        private readonly double _lon, _lat, _radius;

        public Spherical(Vector v)
        {
            _lon = Angle.NormPlus(Math.Atan2(v.Y, v.X));
            _lat = Math.Atan2(v.Z, Math.Sqrt(v.X * v.X + v.Y * v.Y));
            _radius = v.Modulus();
        }

        public Spherical(double lonEast, double lat) : this(lonEast, lat, 1.0) { }

        public Spherical(double lonEast, double lat, double radius)
        {
            _lon = Angle.NormPlus(lonEast);
            _lat = lat;
            _radius = radius;
        }

        public double LonEast { get { return _lon; } }
        public double LonWest { get { return Angle.NormPlus(-_lon); } }
        public double LonEastWest { get { return Angle.NormPlusMinus(_lon); } }
        public double RA { get { return _lon; } }
        public double Lat { get { return _lat; } }
        public double Dec { get { return _lat; } }
        public double El { get { return _lat; } }
        public double NPD { get { return Math.PI / 2.0 - _lat; } }
        public double Az { get { return Angle.NormPlus(Math.PI - _lon); } }
        public double Radius { get { return _radius; } }

        public double SeparationAngle(Spherical s) { return new Vector(this).SeparationAngle(new Vector(s)); }
        public double PositionAngle(Spherical s) { return new Vector(this).PositionAngle(new Vector(s)); }
    }
}
