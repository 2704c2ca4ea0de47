// Stand-in for the HirosePS.SofaJpl library, which cannot be had: written for this project
// from the way Lunar calls it. The observer's atmosphere and astronomical refraction.
using System;

namespace HirosePS.SofaJpl
{
    public class Atmosphere
    {
        public const double MillibarsPerInchHg = 33.8639;

        public Atmosphere(float heightMeters) { throw new NotImplementedException(); }

        public Atmosphere(float heightMeters, float temperature, float altimeterSetting, float humidity,
            bool humidityIsRelative) { throw new NotImplementedException(); }

        public float StationHeight { get { throw new NotImplementedException(); } }
        public float ObserverHeight { get { throw new NotImplementedException(); } }
        public float StationTemperature { get { throw new NotImplementedException(); } }
        public float StationPressure { get { throw new NotImplementedException(); } }
        public float AltimeterSetting { get { throw new NotImplementedException(); } }
        public float Humidity { get { throw new NotImplementedException(); } }
        public bool HumidityIsRelative { get { throw new NotImplementedException(); } }
        public double Wavelength { get { throw new NotImplementedException(); } }
        public double WaterVaporPartialPressure { get { throw new NotImplementedException(); } }

        public static double SaturationVaporPressure(float temperature) { throw new NotImplementedException(); }
        public static float EnhancementFactor(float pressurePa, float temperature) { throw new NotImplementedException(); }

        public double IndexOfRefraction() { throw new NotImplementedException(); }
        public double Unrefract(double apparentAltitude) { throw new NotImplementedException(); }
        public double Refract(double trueAltitude, double accuracy) { throw new NotImplementedException(); }
        public Spherical Refract(Spherical trueHorizon, double accuracy) { throw new NotImplementedException(); }
        public double RefractedSemidiameter(double semidiameter, double trueAltitude, double positionAngle,
            double accuracy) { throw new NotImplementedException(); }
    }
}
