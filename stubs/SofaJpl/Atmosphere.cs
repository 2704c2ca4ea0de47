// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. The observer's atmosphere: station pressure from the altimeter
// setting, water vapour after Buck, the index of refraction after Edlén (Birch and Downs) and
// astronomical refraction after Bennett.
using System;

namespace HirosePS.SofaJpl
{
    public class Atmosphere
    {
        public const double MillibarsPerInchHg = 33.8639;

        private const float _seaLevelTemperature = 15f;      // C
        private const float _seaLevelPressure = 1013.25f;    // mb
        private const float _lapseRate = -0.0065f;           // C/m
        private const double _altimeterExponent = 0.190263;  // of the altimeter-setting relation
        private const double _altimeterHeightFactor = 8.417286e-5;
        // Bennett's formula is turned back below this apparent altitude, so it is held there.
        private static readonly double _lowestAltitude = Angle.DegreesToRadians(-1.0);

        private readonly float _height;
        private readonly float _temperature;
        private readonly float _altimeterSetting;
        private readonly float _pressure;
        private readonly float _humidity;
        private readonly bool _humidityIsRelative;

        /// <summary>The standard atmosphere at the height (m), dry.</summary>
        public Atmosphere(float heightMeters)
            : this(heightMeters, _seaLevelTemperature + _lapseRate * heightMeters, _seaLevelPressure, 0f, true) { }

        /// <summary>
        /// Temperature in C, altimeter setting in mb, humidity in percent when it is relative and
        /// otherwise the dew point in C.
        /// </summary>
        public Atmosphere(float heightMeters, float temperature, float altimeterSetting, float humidity,
            bool humidityIsRelative)
        {
            _height = heightMeters;
            _temperature = temperature;
            _altimeterSetting = altimeterSetting;
            _humidity = humidity;
            _humidityIsRelative = humidityIsRelative;
            _pressure = (float)Math.Pow(Math.Pow(altimeterSetting, _altimeterExponent) -
                _altimeterHeightFactor * heightMeters, 1.0 / _altimeterExponent);
        }

        public float StationHeight { get { return _height; } }
        public float ObserverHeight { get { return _height; } }
        /// <summary>C.</summary>
        public float StationTemperature { get { return _temperature; } }
        /// <summary>mb.</summary>
        public float StationPressure { get { return _pressure; } }
        /// <summary>mb.</summary>
        public float AltimeterSetting { get { return _altimeterSetting; } }
        /// <summary>Percent, or the dew point in C.</summary>
        public float Humidity { get { return _humidity; } }
        public bool HumidityIsRelative { get { return _humidityIsRelative; } }
        /// <summary>nm.</summary>
        public double Wavelength { get { return 550.0; } }

        /// <summary>Over water, Pa (Buck 1996).</summary>
        public static double SaturationVaporPressure(float temperature)
        {
            return 611.21 * Math.Exp((18.678 - temperature / 234.5) * (temperature / (257.14 + temperature)));
        }

        /// <summary>Enhancement of the saturation vapour pressure in moist air (Buck 1996).</summary>
        public static float EnhancementFactor(float pressurePa, float temperature)
        {
            return (float)(1.0 + 1e-4 * (7.2 + pressurePa / 100.0 * (0.0320 + 5.9e-6 * temperature * temperature)));
        }

        /// <summary>mb.</summary>
        public double WaterVaporPartialPressure
        {
            get
            {
                float t = _humidityIsRelative ? _temperature : _humidity;
                double saturated = EnhancementFactor(100f * _pressure, t) * SaturationVaporPressure(t) / 100.0;
                return _humidityIsRelative ? _humidity / 100.0 * saturated : saturated;
            }
        }

        /// <summary>Of the station air at the wavelength (Edlén 1966, Birch and Downs 1993).</summary>
        public double IndexOfRefraction()
        {
            double sigma2 = Math.Pow(1000.0 / Wavelength, 2);   // per square micrometre
            double standard = (8342.54 + 2406147.0 / (130.0 - sigma2) + 15998.0 / (38.9 - sigma2)) * 1e-8;
            double p = 100.0 * _pressure;
            double t = _temperature;
            double dry = standard * p * (1.0 + p * (60.1 - 0.972 * t) * 1e-10) / (96095.43 * (1.0 + 0.003661 * t));
            return 1.0 + dry - 100.0 * WaterVaporPartialPressure * (3.7345 - 0.0401 * sigma2) * 1e-10;
        }

        /// <summary>Refraction at an apparent altitude, radians (Bennett, for the station air).</summary>
        private double refraction(double apparentAltitude)
        {
            double h = Angle.RadiansToDegrees(Math.Max(apparentAltitude, _lowestAltitude));
            double minutes = 1.0 / Math.Tan(Angle.DegreesToRadians(h + 7.31 / (h + 4.4)));
            return Angle.DegreesToRadians(minutes / 60.0) * (_pressure / 1010.0) * (283.0 / (273.0 + _temperature));
        }

        /// <summary>The true altitude of an apparent one.</summary>
        public double Unrefract(double apparentAltitude)
        {
            return apparentAltitude - refraction(apparentAltitude);
        }

        /// <summary>The apparent altitude of a true one, the inverse of Unrefract to the accuracy.</summary>
        public double Refract(double trueAltitude, double accuracy)
        {
            double apparent = trueAltitude;
            for (int i = 0; i < 200; i++)
            {
                double next = trueAltitude + refraction(apparent);
                bool done = Math.Abs(next - apparent) <= accuracy;
                apparent = next;
                if (done) break;
            }
            return apparent;
        }

        /// <summary>Refracts the elevation of a horizon place, keeping azimuth and radius.</summary>
        public Spherical Refract(Spherical trueHorizon, double accuracy)
        {
            return new Spherical(trueHorizon.LonEast, Refract(trueHorizon.El, accuracy), trueHorizon.Radius);
        }

        /// <summary>
        /// The angle between the refracted centre and the refracted limb point that lies the
        /// semidiameter from the centre along the position angle (from the zenith).
        /// </summary>
        public double RefractedSemidiameter(double semidiameter, double trueAltitude, double positionAngle,
            double accuracy)
        {
            Vector centre = new Vector(new Spherical(0.0, trueAltitude));
            Vector limb = new Vector(centre, positionAngle, semidiameter);
            return new Vector(Refract(new Spherical(centre), accuracy)).SeparationAngle(
                new Vector(Refract(new Spherical(limb), accuracy)));
        }
    }
}
