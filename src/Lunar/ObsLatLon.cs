/*
 * Holds one observer's north latitude, east longitude and height in meters, fixed when
 * constructed.
 */
namespace Lunar
{
    class ObsLatLon
    {
        private double _lat;
        private double _lon;
        private double _height;

        public ObsLatLon(double northLat, double eastLon, double heightMeters)
        {
            _lat = northLat;
            // Only longitude is normalized, by Angle.NormPlusMinus; latitude and height are stored
            // unchanged.
            _lon = HirosePS.SofaJpl.Angle.NormPlusMinus(eastLon);
            _height = heightMeters;
        }

        public double Lat { get { return _lat; } }
        public double Lon { get { return _lon; } }
        public double Height { get { return _height; } }
    }
}
