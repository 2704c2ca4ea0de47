using System;
using HirosePS.SofaJpl;
using System.Linq;

namespace Lunar
{
    class LunarPrediction
    {
        /// <summary>
        /// Days per minute.
        /// </summary>
        private const double _daysPerMinute = 1.0 / 1440.0;
        /// <summary>
        /// Seconds per day.
        /// </summary>
        private const double _secondsPerDay = 86400.0;
        /// <summary>
        /// Sun radius, km.
        /// </summary>
        private const double _sunRadiusKm = 696000.0;
        /// <summary>
        /// Moon radius, km.
        /// </summary>
        private const double _moonRadiusKm = 1737.4;
        /// <summary>
        /// Venus radius, km.
        /// </summary>
        private const double _venusRadiusKm = 6051.8;
        /// <summary>
        /// Earth equatorial radius, km.
        /// </summary>
        private const double _earthRadiusKm = 6378.1366;
        /// <summary>
        /// Correction to Moon's longitude for its center of figure, east arcsec.
        /// </summary>
        private const double _moonLonCorrArcsec = 0.5;
        /// <summary>
        /// Correction to Moon's latitude for its center of figure, north arcsec.
        /// </summary>
        private const double _moonLatCorrArcsec = -0.25;
        /// <summary>
        /// Ratio of the Moon's radius to the Earth's equatorial radius.
        /// </summary>
        private const double _k = 0.2725076;

        /// <summary>
        /// Used for numeric differentiation of lunar limb profiles.
        /// </summary>
        private static double _nudge = Angle.DmsToRad(0.0, 0.1, 0.0); // = 0.1';

        private static readonly double _moonLonCorr = Angle.DmsToRad(0.0, 0.0, _moonLonCorrArcsec);
        private static readonly double _moonLatCorr = Angle.DmsToRad(0.0, 0.0, _moonLatCorrArcsec);

        private static readonly string _pn06_00B = "IAU 2006 precession, 2000B nutation";
        private static readonly string _pnHorizons = "JPL Horizons precession & nutation";

        private ObsTime _time;
        private ObsLatLon _observer;
        private PVVector _obsPV;
        private Atmosphere _atmosphere;
        private JplEphemeris _jplEphemeris;
        private Body _moon;
        private bool _moonIsMoon;
        private Body _target;

        private double _xi;
        private double _eta;
        private double _xPole;
        private double _yPole;

        private double _accuracy;

        private string _precessionNutationModel;

        private double _era;
        private double _gast;
        private double _eps;
        private double _dPsi;
        private double _dEps;

        private RMatrix _crsToEqu;
        private RMatrix _crsToEcl;
        private RMatrix _crsToCirs;
        private RMatrix _crsToItrs;
        private RMatrix _crsToHor;

        private Vector _moonGeoAppCrs;
        private Vector _moonTopAppCrs;
        private Spherical _moonTopUnref;
        private Spherical _moonTopRef;
        private double _moonTopUnrefSD;

        private bool _eclipseMode;
        private bool _horizonsMode;

        private Vector _targetGeoAppCrs;
        private Vector _targetTopAppCrs;
        private Spherical _targetTopUnref;
        private Spherical _targetTopRef;
        private double _targetTopUnrefSD;

        private bool _moonCenterOfLight;
        private bool _targetCenterOfLight;

        private Spherical _sunTopUnref;
        private double _moonToSunPA;
        private double _moonToTargetPA;
        private double _targetToSunPA;
        private double _targetToMoonPA;

        private double _moonPhase;
        private double _targetPhase;
        private double _geocentricLD;
        private double _geocentricLDRate;
        private double _geocentricLDRatePercent;

        private double _topocentricLD;
        private double _topocentricLDRate;
        private double _topocentricLDRatePercent;
        private double _topocentricLDNudgedNorth;
        private double _topocentricLDNudgedEast;

        public LunarPrediction(ObsTime time, ObsLatLon observer, Body moon, bool moonIsMoon, Body target,
            JplEphemeris jplEphemeris, double accuracy, Atmosphere atmosphere, double xi, double eta, double xPole, double yPole,
            bool eclipseMode, bool moonCenterOfLight, bool targetCenterOfLight, bool horizonsMode)
        {
            // The Moon is told apart from the target only by its radius. A target within 2% of
            // 1737.4 km, about 34.7 km either way, is rejected.
            if (Math.Abs(target.Radius - _moonRadiusKm) < 0.02 * _moonRadiusKm)
                throw new ArgumentException("Body must not be the Moon.", "target");

            _time = time;
            _observer = observer;
            _moon = moon;
            _moonIsMoon = moonIsMoon;
            _target = target;
            _jplEphemeris = jplEphemeris;
            _accuracy = accuracy;
            _atmosphere = atmosphere;
            _xi = xi;
            _eta = eta;
            _xPole = xPole;
            _yPole = yPole;

            _eclipseMode = eclipseMode;
            _moonCenterOfLight = moonCenterOfLight;
            _targetCenterOfLight = targetCenterOfLight;

            _horizonsMode = horizonsMode;

            SolarSystemBody sun = new JplBody(JplEphemeris.Body.Sun, jplEphemeris, accuracy);
            RMatrix crsToMean = RMatrix.Precess06(time.TT);
            double eps0 = RMatrix.MeanObliq06(time.TT);
            double dPsi = 0.0, dEps = 0.0;
            RMatrix.NutationAngles00b(time.TT, ref dPsi, ref dEps);
            // The IAU 2006/2000B matrix is always built. Horizons mode reuses its pole (row 3) as
            // the reference axis.
            RMatrix nominal = RMatrix.Nutate(eps0, dPsi, dEps) * crsToMean;

            RMatrix crsNominal;

            if (horizonsMode)
            {
                _precessionNutationModel = _pnHorizons;

                // Horizons mode uses IAU 1976 precession from the ICRS through J2000 and 1980 mean
                // obliquity. Its nutation angles are then fitted so that the resulting pole
                // matches the 2006/2000B pole.
                crsToMean = RMatrix.Precess76(time.TT) * RMatrix.IcrsToJ2000.Transpose(); // = delta P x delta B
                double eps80 = RMatrix.MeanObliq80(time.TT);
                RMatrix crsToEcl = RMatrix.GcrsToEclip(crsToMean, eps80);
                Vector tdbPolarAxis = nominal.Row(3);
                Vector axisIn80Ecl = crsToEcl * tdbPolarAxis;
                Spherical axisAnglesInEcl = new Spherical(axisIn80Ecl);

                // The pole sits at ecliptic longitude 90 deg minus dPsi. Its polar distance is the
                // true obliquity, so subtracting the mean obliquity gives dEps.
                _dPsi = Math.PI / 2.0 - axisAnglesInEcl.LonEast;
                _dEps = axisAnglesInEcl.NPD - eps80;
                _eps = eps80;

                _crsToEqu = RMatrix.Nutate(_eps, _dPsi, _dEps) * crsToMean; //output
                _gast = Angle.Gast94(time.UT1); //output
                // Horizons mode works from the equinox with GAST. _crsToCirs and _era stay at
                // their defaults here.
                crsNominal = RMatrix.GcrsToTirs(_crsToEqu, _gast);
            }
            else
            {
                _precessionNutationModel = _pn06_00B;

                _eps = eps0;
                _dPsi = dPsi;
                _dEps = dEps;

                _crsToEqu = nominal;
                double x = 0.0, y = 0.0;
                _crsToEqu.CipXY(ref x, ref y);
                _crsToCirs = RMatrix.GcrsToCirs(x, y, RMatrix.S06(time.TT, x, y)); //output
                _era = Angle.Era00(time.UT1);

                _gast = Angle.Gast00b(time.UT1);
                // The 2006 path goes through the CIO with ERA. GAST is computed only for output.
                crsNominal = RMatrix.GcrsToTirs(_crsToCirs, _era);
            }

            // The ecliptic uses the true obliquity, eps + dEps.
            _crsToEcl = RMatrix.GcrsToEclip(_crsToEqu, _eps + _dEps); //output
            RMatrix tirsToItrs = RMatrix.TirsToItrs(time.TT, xPole, yPole);
            _crsToItrs = tirsToItrs * crsNominal; //output
            RMatrix itrsToCrs = _crsToItrs.Transpose();

            // The north and east observers below are shifted by Nudge radians in latitude or
            // longitude. They and their horizon matrices feed the finite-difference limb-profile
            // separations.
            _obsPV = new Topocenter(observer.Lat, observer.Lon, observer.Height).ToPVVector(itrsToCrs); // observer for main appulse //output
            // Observers for finding limb profiles.
            PVVector obsPVN = new Topocenter(observer.Lat + Nudge, observer.Lon, observer.Height).ToPVVector(itrsToCrs);
            PVVector obsPVE = new Topocenter(observer.Lat, observer.Lon + Nudge, observer.Height).ToPVVector(itrsToCrs);

            _crsToHor = RMatrix.ItrsToHor(observer.Lat, observer.Lon, xi, eta) * _crsToItrs; //output

            RMatrix crsToHorN = RMatrix.ItrsToHor(observer.Lat + Nudge, observer.Lon, xi, eta) * _crsToItrs;
            RMatrix crsToHorE = RMatrix.ItrsToHor(observer.Lat, observer.Lon + Nudge, xi, eta) * _crsToItrs;

            Vector helioMoonPos;
            Vector helioTargetPos;
            Vector geomMoonPos;
            Vector geomTargetPos;
            if (eclipseMode)
            {
                // This overwrites the caller's Body radius, so the caller sees the change after
                // construction. The positions below do not depend on it, but the semidiameters do.
                if (moonIsMoon)
                    moon.Radius = _k * _earthRadiusKm; // Eclipse radius, k times the Earth's equatorial radius.
            }
            helioMoonPos = moon.Heliocentric(time.TDB).Position;
            helioTargetPos = target.Heliocentric(time.TDB).Position;

            geomMoonPos = moon.GeocentricGeometric(time.TDB).Position;
            geomTargetPos = target.GeocentricGeometric(time.TDB).Position;

            Vector sunGeomGeo = sun.GeocentricGeometric(time.TDB).Position;

            _moonGeoAppCrs = moon.GeocentricApparent(time.TDB); //output
            _targetGeoAppCrs = target.GeocentricApparent(time.TDB);

            Vector topoMoonGeom = moon.TopocentricGeometric(time.TDB, _obsPV).Position;
            Vector topoTargetGeom = target.TopocentricGeometric(time.TDB, _obsPV).Position;
            Vector topoSunGeom = sun.TopocentricGeometric(time.TDB, _obsPV).Position;

            _moonTopAppCrs = moon.TopocentricApparent(time.TDB, _obsPV);
            Vector moonTopAppN = moon.TopocentricApparent(time.TDB, obsPVN);
            Vector moonTopAppE = moon.TopocentricApparent(time.TDB, obsPVE);

            _targetTopAppCrs = target.TopocentricApparent(time.TDB, _obsPV);
            Vector targetTopAppN = target.TopocentricApparent(time.TDB, obsPVN);
            Vector targetTopAppE = target.TopocentricApparent(time.TDB, obsPVE);

            Vector sunTopAppCrs = sun.TopocentricApparent(time.TDB, _obsPV);

            // The center-of-figure shift follows the eclipse radius rule. It must come after the
            // apparent vectors are computed and before center of light, which uses them.
            if (eclipseMode)
            {
                if (moonIsMoon)
                {
                    _moonGeoAppCrs = moonCenterOfFigure(_moonGeoAppCrs);

                    _moonTopAppCrs = moonCenterOfFigure(_moonTopAppCrs);
                    moonTopAppN = moonCenterOfFigure(moonTopAppN);
                    moonTopAppE = moonCenterOfFigure(moonTopAppE);
                }
            }

            if (moonCenterOfLight)
            {
                // The geocentric vectors use the geocentric Sun and the topocentric vectors use
                // the topocentric Sun. The heliocentric body vector is the same for both.
                _moonGeoAppCrs = centerOfLight(moon, _moonGeoAppCrs, helioMoonPos, sunGeomGeo);

                _moonTopAppCrs = centerOfLight(moon, _moonTopAppCrs, helioMoonPos, topoSunGeom);
                moonTopAppN = centerOfLight(moon, moonTopAppN, helioMoonPos, topoSunGeom);
                moonTopAppE = centerOfLight(moon, moonTopAppE, helioMoonPos, topoSunGeom);
            }

            if (targetCenterOfLight)
            {
                _targetGeoAppCrs = centerOfLight(target, _targetGeoAppCrs, helioTargetPos, sunGeomGeo);

                _targetTopAppCrs = centerOfLight(target, _targetTopAppCrs, helioTargetPos, topoSunGeom);
                targetTopAppN = centerOfLight(target, targetTopAppN, helioTargetPos, topoSunGeom);
                targetTopAppE = centerOfLight(target, targetTopAppE, helioTargetPos, topoSunGeom);
            }

            // Crude but convenient criterion.
            _geocentricLD = _moonGeoAppCrs.SeparationAngle(_targetGeoAppCrs);
            // The geocentric rate uses a zero PVVector, which lunarRate measures from the Earth.
            // Without the Moon proper, rate fields stay 0.
            if (_moonIsMoon)
                lunarRate(time.TDB, target, new PVVector(), accuracy, out _geocentricLDRate, out _geocentricLDRatePercent);


            Vector moonTopUnrefAzEl = _crsToHor * _moonTopAppCrs;
            Vector moonTopUnrefAzElN = crsToHorN * moonTopAppN;
            Vector moonTopUnrefAzElE = crsToHorE * moonTopAppE;

            Vector targetTopUnrefAzEl = _crsToHor * _targetTopAppCrs;
            Vector targetTopUnrefAzElN = crsToHorN * targetTopAppN;
            Vector targetTopUnrefAzElE = crsToHorE * targetTopAppE;

            Vector sunTopUnrefAzEl = _crsToHor * sunTopAppCrs;

            _moonTopUnref = new Spherical(moonTopUnrefAzEl);
            _targetTopUnref = new Spherical(targetTopUnrefAzEl);
            _sunTopUnref = new Spherical(sunTopUnrefAzEl);
            // Refraction is applied only to Moon and target. Sun position angles below use the
            // unrefracted geometric vectors.
            _moonTopRef = atmosphere.Refract(_moonTopUnref, accuracy);
            _targetTopRef = atmosphere.Refract(_targetTopUnref, accuracy);

            _moonTopUnrefSD = Angle.Semidiameter(_moonTopUnref.Radius, moon.Radius);
            _targetTopUnrefSD = Angle.Semidiameter(_targetTopUnref.Radius, target.Radius);

            _moonToTargetPA = Angle.NormPlus(_moonTopRef.PositionAngle(_targetTopRef));
            _targetToMoonPA = Angle.NormPlus(_targetTopRef.PositionAngle(_moonTopRef));

            // These position angles use geometric rather than apparent vectors, in the horizontal
            // frame, so they are measured from the zenith direction.
            _moonToSunPA = Angle.NormPlus((_crsToHor * topoMoonGeom).PositionAngle(_crsToHor * topoSunGeom));
            _targetToSunPA = Angle.NormPlus((_crsToHor * topoTargetGeom).PositionAngle(_crsToHor * topoSunGeom));

            // Phase is the angle at the body between the Sun direction and the observer direction,
            // in 0..pi.
            _moonPhase = Math.Acos(helioMoonPos.Unit().Dot(topoMoonGeom.Unit()));
            _targetPhase = Math.Acos(helioTargetPos.Unit().Dot(topoTargetGeom.Unit()));

            _topocentricLD = _moonTopAppCrs.SeparationAngle(_targetTopAppCrs);
            _topocentricLDNudgedNorth = moonTopAppN.SeparationAngle(targetTopAppN);
            _topocentricLDNudgedEast = moonTopAppE.SeparationAngle(targetTopAppE);

            if (_moonIsMoon)
                lunarRate(time.TDB, target, _obsPV, accuracy, out _topocentricLDRate, out _topocentricLDRatePercent);
        }

        /// <summary>
        /// Rebuilds for a new time and observer with every other setting copied. The Moon body
        /// keeps any eclipse radius set before.
        /// </summary>
        public LunarPrediction(LunarPrediction oldPrediction, ObsTime time, ObsLatLon observer)
            : this(time, observer, oldPrediction.Moon, oldPrediction.MoonIsMoon, oldPrediction._target, oldPrediction._jplEphemeris, oldPrediction._accuracy,
            oldPrediction._atmosphere, oldPrediction._xi, oldPrediction._eta, oldPrediction._xPole, oldPrediction._yPole,
            oldPrediction._eclipseMode, oldPrediction._moonCenterOfLight, oldPrediction._targetCenterOfLight, oldPrediction._horizonsMode) { }

        public LunarPrediction(ObsTime time, ObsLatLon observer, Body moon, bool moonIsMoon, Body target,
            JplEphemeris jplEphemeris, double accuracy, Atmosphere atmosphere, double xi, double eta, double xPole, double yPole,
            bool eclipseMode, bool moonCenterOfLight, bool targetCenterOfLight)
            : this(time, observer, moon, moonIsMoon, target, jplEphemeris, accuracy, atmosphere, xi, eta, xPole, yPole,
            eclipseMode, moonCenterOfLight, targetCenterOfLight, false) { }

        // Properties

        /// <summary>
        /// Prediction time.
        /// </summary>
        public ObsTime Time { get { return _time; } }

        /// <summary>
        /// Prediction observer.
        /// </summary>
        public ObsLatLon Observer { get { return _observer; } }

        /// <summary>
        /// Observer's geocentric position and velocity in the GCRS.
        /// </summary>
        public PVVector ObserverPV { get { return _obsPV; } }

        /// <summary>
        /// Prediction atmosphere.
        /// </summary>
        public Atmosphere Atmosphere { get { return _atmosphere; } }

        /// <summary>
        /// Prediction ephemeris.
        /// </summary>
        public JplEphemeris JplEphemeris { get { return _jplEphemeris; } }

        /// <summary>
        /// Prediction accuracy.
        /// </summary>
        public double Accuracy { get { return _accuracy; } }

        /// <summary>
        /// Prediction Moon.
        /// </summary>
        public Body Moon { get { return _moon; } }

        /// <summary>
        /// Prediction target.
        /// </summary>
        public Body Target { get { return _target; } }

        /// <summary>
        /// Prediction Moon is the Earth's physical Moon.
        /// </summary>
        public bool MoonIsMoon { get { return _moonIsMoon; } }

        /// <summary>
        /// Eclipse mode: the Moon's eclipse radius and center of figure are used.
        /// </summary>
        public bool EclipseMode { get { return _eclipseMode; } }

        /// <summary>
        /// JPL Horizons precession and nutation model is used.
        /// </summary>
        public bool HorizonsMode { get { return _horizonsMode; } }

        /// <summary>
        /// Moon's center of light.
        /// </summary>
        public bool MoonCenterOfLight { get { return _moonCenterOfLight; } }

        /// <summary>
        /// Target's center of light.
        /// </summary>
        public bool TargetCenterOfLight { get { return _targetCenterOfLight; } }

        /// <summary>
        /// Deflection of the vertical, xi component.
        /// </summary>
        public double Xi { get { return _xi; } }

        /// <summary>
        /// Deflection of the vertical, eta component.
        /// </summary>
        public double Eta { get { return _eta; } }

        /// <summary>
        /// Polar motion x component.
        /// </summary>
        public double PoleX { get { return _xPole; } }

        /// <summary>
        /// Polar motion y component.
        /// </summary>
        public double PoleY { get { return _yPole; } }

        /// <summary>
        /// The numerical differentiation nudge factor.
        /// </summary>
        public static double Nudge { get { return _nudge; } set { _nudge = value; } }

        /// <summary>
        /// Apparent, center, GCRS
        /// </summary>
        public Vector MoonGeoAppCrs { get { return _moonGeoAppCrs; } }
        /// <summary>
        /// Apparent, center, GCRS
        /// </summary>
        public Vector TargetGeoAppCrs { get { return _targetGeoAppCrs; } }

        public double MoonGeoSD()
        {
            return Angle.Semidiameter(MoonGeoAppCrs.Modulus(), _moon.Radius);
        }

        public double TargetGeoSD()
        {
            return Angle.Semidiameter(TargetGeoAppCrs.Modulus(), _target.Radius);
        }

        /// <summary>
        /// Moon apparent topocentric vector before refraction.
        /// </summary>
        public Vector MoonTopoAppCrs { get { return _moonTopAppCrs; } }

        /// <summary>
        /// Target apparent topocentric vector before refraction.
        /// </summary>
        public Vector TargetTopoAppCrs { get { return _targetTopAppCrs; } }

        /// <summary>
        /// Moon pre-refraction angles.
        /// </summary>
        public Spherical MoonTopoUnref { get { return _moonTopUnref; } }

        /// <summary>
        /// Target pre-refraction angles.
        /// </summary>
        public Spherical TargetTopoUnref { get { return _targetTopUnref; } }

        /// <summary>
        /// Sun's center pre-refraction angles.
        /// </summary>
        public Spherical SunTopoUnref { get { return _sunTopUnref; } }

        /// <summary>
        /// Moon post-refraction angles.
        /// </summary>
        public Spherical MoonTopoRef { get { return _moonTopRef; } }

        /// <summary>
        /// Target post-refraction angles.
        /// </summary>
        public Spherical TargetTopoRef { get { return _targetTopRef; } }

        /// <summary>
        /// Moon's center to Sun's center pre-refraction position angle.
        /// </summary>
        public double MoonToSunPA { get { return _moonToSunPA; } }

        /// <summary>
        /// Target's center to Sun's center pre-refraction position angle.
        /// </summary>
        public double TargetToSunPA { get { return _targetToSunPA; } }

        /// <summary>
        /// Moon's center to target's center refracted position angle.
        /// </summary>
        public double MoonToTargetPA { get { return _moonToTargetPA; } }

        /// <summary>
        /// Target's center to Moon's center refracted position angle.
        /// </summary>
        public double TargetToMoonPA { get { return _targetToMoonPA; } }

        /// <summary>
        /// Angle from vector to Sun to vector to Observer at Moon.
        /// </summary>
        public double MoonPhase { get { return _moonPhase; } }

        /// <summary>
        /// Angle from vector to Sun to vector to Observer at target.
        /// </summary>
        public double TargetPhase { get { return _targetPhase; } }

        /// <summary>
        /// Geocentric center-to-center distance.
        /// </summary>
        public double GeoLD { get { return _geocentricLD; } }

        /// <summary>
        /// Geocentric distance rate, radians per day.
        /// </summary>
        public double GeoLDRate { get { return _geocentricLDRate; } }

        /// <summary>
        /// Geocentric distance rate as percent of the combined angular rates.
        /// </summary>
        public double GeoLDRatePercent { get { return _geocentricLDRatePercent; } }

        /// <summary>
        /// Topocentric center-to-center distance, no refraction.
        /// </summary>
        public double TopoUnrefLD { get { return _topocentricLD; } }

        /// <summary>
        /// Topocentric center-to-center refracted distance.
        /// </summary>
        public double TopoRefLD() { return _moonTopRef.SeparationAngle(_targetTopRef); }

        /// <summary>
        /// Topocentric distance for limb fitting, nudged by shifting latitude by Nudge.
        /// </summary>
        public double TopoUnrefLDNudgedNorth { get { return _topocentricLDNudgedNorth; } }

        /// <summary>
        /// Topocentric distance for limb fitting, nudged by shifting longitude by Nudge.
        /// </summary>
        public double TopoUnrefLDNudgedEast { get { return _topocentricLDNudgedEast; } }

        /// <summary>
        /// Topocentric center-to-center apparent motion rate before refraction, radians per day.
        /// </summary>
        public double TopoUnrefLDRate { get { return _topocentricLDRate; } }

        /// <summary>
        /// Topocentric center-to-center apparent motion rate as percent of the combined angular rates.
        /// </summary>
        public double TopoLDRatePercent { get { return _topocentricLDRatePercent; } }

        /// <summary>
        /// True if the Moon's upper limb is toward the Sun.
        /// </summary>
        public bool UseMoonUpperLimb()
        {
            // The PA is measured from the zenith, so within ±90 deg means the Sun lies above the
            // body's center.
            return Math.Abs(Angle.NormPlusMinus(MoonToSunPA)) < Math.PI / 2.0;
        }

        /// <summary>
        /// True if the target's upper limb is toward the Sun.
        /// </summary>
        public bool UseTargetUpperLimb()
        {
            return Math.Abs(Angle.NormPlusMinus(TargetToSunPA)) < Math.PI / 2.0;
        }

        /// <summary>
        /// True if the Moon's far limb is toward the Sun.
        /// </summary>
        public bool UseMoonFarLimb()
        {
            // Far limb means the sunward side faces away from the other body, more than 90 deg
            // from it.
            return Math.Abs(Angle.NormPlusMinus(MoonToSunPA - MoonToTargetPA)) > Math.PI / 2.0;
        }

        /// <summary>
        /// True if the far limb of the target should be used.
        /// </summary>
        public bool UseTargetFarLimb()
        {
            return Math.Abs(Angle.NormPlusMinus(TargetToSunPA - TargetToMoonPA)) > Math.PI / 2.0;
        }

        /// <summary>
        /// Unrefracted semidiameter of Moon.
        /// </summary>
        public double MoonTopoUnrefSD() { return _moonTopUnrefSD; }

        /// <summary>
        /// Unrefracted semidiameter of target.
        /// </summary>
        public double TargetTopoUnrefSD() { return _targetTopUnrefSD; }

        /// <summary>
        /// Unrefracted semidiameter of Moon's center, upper limb, or lower limb.
        /// </summary>
        public double MoonTopoUnrefSD(LunarAngles.AltLimb limb)
        {
            switch (limb)
            {
                case LunarAngles.AltLimb.Upper:
                    return _moonTopUnrefSD;
                case LunarAngles.AltLimb.Lower:
                    // Lower limb values are negative so that callers can add them to the center
                    // altitude.
                    return -_moonTopUnrefSD;
                case LunarAngles.AltLimb.Center:
                    return 0.0;
                default:
                    throw new Exception("Limb enumeration is undefined.");
            }
        }
        /// <summary>
        /// Unrefracted semidiameter of target's center or limbs.
        /// </summary>
        public double TargetTopoUnrefSD(LunarAngles.AltLimb limb)
        {
            switch (limb)
            {
                case LunarAngles.AltLimb.Upper:
                    return _targetTopUnrefSD;
                case LunarAngles.AltLimb.Lower:
                    return -_targetTopUnrefSD;
                case LunarAngles.AltLimb.Center:
                    return 0.0;
                default:
                    throw new Exception("Limb enumeration is undefined.");
            }
        }

        /// <summary>
        /// Refracted semidiameter of Moon's center or limb for fitting lunar limb profiles.
        /// </summary>
        public double MoonTopoRefSD(LunarAngles.AltLimb limb)
        {
            // A zero semidiameter means a point source, so refraction distortion is skipped.
            if (_moonTopUnrefSD == 0.0)
                return 0.0;

            switch (limb)
            {
                case LunarAngles.AltLimb.Upper:
                    // Refracted semidiameter toward PA 0 (zenith) is used for the upper limb and
                    // toward pi for the lower limb, since refraction flattens the disk unevenly.
                    return _atmosphere.RefractedSemidiameter(_moonTopUnrefSD, _moonTopUnref.El, 0.0, _accuracy);
                case LunarAngles.AltLimb.Lower:
                    return -_atmosphere.RefractedSemidiameter(_moonTopUnrefSD, _moonTopUnref.El, Math.PI, _accuracy);
                case LunarAngles.AltLimb.Center:
                    return 0.0;
                default:
                    throw new Exception("Limb enumeration is undefined.");
            }
        }

        /// <summary>
        /// Refracted semidiameter of target's center or limb for fitting lunar limb profiles.
        /// </summary>
        public double TargetTopoRefSD(LunarAngles.AltLimb limb)
        {
            if (_targetTopUnrefSD == 0.0)
                return 0.0;

            switch (limb)
            {
                case LunarAngles.AltLimb.Upper:
                    return _atmosphere.RefractedSemidiameter(_targetTopUnrefSD, _targetTopUnref.El, 0.0, _accuracy);
                case LunarAngles.AltLimb.Lower:
                    return -_atmosphere.RefractedSemidiameter(_targetTopUnrefSD, _targetTopUnref.El, Math.PI, _accuracy);
                case LunarAngles.AltLimb.Center:
                    return 0.0;
                default:
                    throw new Exception("Limb enumeration is undefined.");
            }
        }

        /// <summary>
        /// Refracted semidiameter of Moon's center or limb for fitting lunar limb profiles.
        /// </summary>
        public double MoonTopoRefSD(LunarAngles.DistLimb limb)
        {
            if (_moonTopUnrefSD == 0.0)
                return 0.0;

            switch (limb)
            {
                case LunarAngles.DistLimb.Near:
                    // The near limb lies along the PA toward the other body and comes back
                    // negative. The far limb is on the opposite side, at PA + pi.
                    return -_atmosphere.RefractedSemidiameter(_moonTopUnrefSD, _moonTopUnref.El, _moonToTargetPA, _accuracy);
                case LunarAngles.DistLimb.Far:
                    return _atmosphere.RefractedSemidiameter(_moonTopUnrefSD, _moonTopUnref.El, _moonToTargetPA + Math.PI, _accuracy);
                case LunarAngles.DistLimb.Center:
                    return 0.0;
                default:
                    throw new Exception("Limb enumeration is undefined.");
            }
        }

        /// <summary>
        /// Refracted semidiameter of target's center or limb for fitting lunar limb profiles.
        /// </summary>
        public double TargetTopoRefSD(LunarAngles.DistLimb limb)
        {
            if (_targetTopUnrefSD == 0.0)
                return 0.0;

            switch (limb)
            {
                case LunarAngles.DistLimb.Near:
                    return -_atmosphere.RefractedSemidiameter(_targetTopUnrefSD, _targetTopUnref.El, _targetToMoonPA, _accuracy);
                case LunarAngles.DistLimb.Far:
                    return _atmosphere.RefractedSemidiameter(_targetTopUnrefSD, _targetTopUnref.El, _targetToMoonPA + Math.PI, _accuracy);
                case LunarAngles.DistLimb.Center:
                    return 0.0;
                default:
                    throw new Exception("Limb enumeration is undefined.");
            }
        }

        /// <summary>
        /// Precession/nutation model.
        /// </summary>
        public string PrecessionNutationModel { get { return _precessionNutationModel; } }

        /// <summary>
        /// Earth rotation angle about the Celestial Intermediate Pole.
        /// Note that ERA does not depend on polar motion.
        /// </summary>
        public double Era { get { return _era; } }

        /// <summary>
        /// Greenwich apparent sidereal time, the terrestrial meridian's angle east of the equinox.
        /// </summary>
        public double Gast { get { return _gast; } }

        /// <summary>
        /// Mean obliquity.
        /// </summary>
        public double MeanObliquity { get { return _eps; } }

        /// <summary>
        /// Nutation in longitude.
        /// </summary>
        public double NutationInLongitude { get { return _dPsi; } }

        /// <summary>
        /// Nutation in obliquity.
        /// </summary>
        public double NutationInObliquity { get { return _dEps; } }

        /// <summary>
        /// GCRS to equatorial rotation matrix, not including polar motion, including rotation of the equinox.
        /// </summary>
        public RMatrix GcrsToEquator { get { return _crsToEqu; } }

        /// <summary>
        /// GCRS to ecliptic rotation matrix.
        /// </summary>
        public RMatrix GcrsToEcliptic { get { return _crsToEcl; } }

        /// <summary>
        /// GCRS to CIRS (celestial intermediate reference system) rotation matrix.
        /// </summary>
        public RMatrix GcrsToCirs { get { return _crsToCirs; } }

        /// <summary>
        /// GCRS to ITRS (terrestrial) rotation matrix including polar motion.
        /// </summary>
        public RMatrix GcrsToItrs { get { return _crsToItrs; } }

        /// <summary>
        /// GCRS to horizontal (AzEl topocentric) rotation matrix including polar motion.
        /// </summary>
        public RMatrix GcrsToHorizontal { get { return _crsToHor; } }

        /// <summary>
        /// Rate of change of geocentric or topocentric lunar distance.
        /// </summary>
        /// <param name="tdb">Epoch of the ephemeris lookups.</param>
        /// <param name="target">Both the geocentric and topocentric calcs involve the target, so we need to pass it in.</param>
        /// <param name="obsPV">Observer's geocentric state, zero for the geocenter.</param>
        /// <param name="accuracy">Ephemeris accuracy.</param>
        /// <param name="radiansPerDay">Rate of closure.</param>
        /// <param name="percent">Closure rate as percent of the combined angular rates.</param>
        private void lunarRate(JulianDate tdb, Body target, PVVector obsPV, double accuracy, out double radiansPerDay, out double percent)
        {
            obsPV = obsPV + new JplBody(JplEphemeris.Body.Earth, _jplEphemeris, accuracy).Barycentric(tdb);
            PVVector moon = new JplBody(JplEphemeris.Body.Moon, _jplEphemeris, accuracy).Barycentric(tdb) - obsPV;
            PVVector star = target.Barycentric(tdb) - obsPV;
            // Dividing position and velocity by the distance gives a unit position. Its cross
            // product with the scaled velocity is then the angular velocity vector in radians per
            // day.
            moon = moon / moon.Position.Modulus();
            star = star / star.Position.Modulus();
            Vector moonAngMom = moon.Position.Cross(moon.Velocity);
            Vector starAngMom = star.Position.Cross(star.Velocity);
            // crossTrack is normal to the plane through the two directions. Projecting each
            // angular velocity onto it gives the motion along the great circle joining them. If
            // the two directions are parallel, Unit() gets a zero vector.
            Vector crossTrack = star.Position.Cross(moon.Position).Unit();
            double moonCRS = crossTrack.Dot(moonAngMom);
            double starCRS = crossTrack.Dot(starAngMom);
            // The sign follows the crossTrack orientation (star x moon).
            radiansPerDay = moonCRS - starCRS;
            // The divisor is zero only when both bodies show no angular motion. In that case
            // percent is 0 rather than NaN.
            double divisor = moonAngMom.Modulus() + starAngMom.Modulus();
            if (divisor == 0.0)
            {
                percent = 0.0;
                return;
            }
            percent = 100.0 * Math.Abs(radiansPerDay) / divisor;
        }

        /// <summary>
        /// Shifts a solar system body from its center of mass toward its center of light. The Sun
        /// and bodies that are not solar system bodies come back unchanged.
        /// </summary>
        private static Vector centerOfLight(Body body, Vector bodyVec, Vector helioVec, Vector sunVec)
        {
            if (!body.IsSolarSystemBody || body.IsSun)
                return bodyVec;

            // greatArc is the angle between the observer-to-body vector and the Sun-to-body
            // vector, which is the phase angle.
            double greatArc = bodyVec.SeparationAngle(helioVec);
            double positionAngle = bodyVec.PositionAngle(sunVec);
            double d = bodyVec.Modulus();
            double semiDiameter = Angle.Semidiameter(d, body.Radius);

            // kap is sin(phase/2). With phase 90 deg, kap^2 = 0.5, so the shift is q * 0.5 * SD,
            // about 0.42 SD toward the Sun. At phase 0 the shift is zero.
            double kap = Math.Sin(greatArc / 2.0);
            const double q = 0.8488263631567752; // 8 / (3 pi)
            double deltaTheta = q * kap * kap * semiDiameter;

            // New vector.
            return new Vector(bodyVec, positionAngle, deltaTheta) * d;

        } // centerOfLight


        /// <summary>
        /// Shifts the Moon's position in ecliptic longitude and latitude from its center of mass to its center of figure.
        /// </summary>
        /// <param name="moonVec">Moon's GCRS vector.</param>
        /// <returns>The adjusted Moon vector in the GCRS.</returns>
        private Vector moonCenterOfFigure(Vector moonVec)
        {
            // The correction is applied in the true-ecliptic frame and rotated back, so it needs
            // _crsToEcl built first.
            moonVec = _crsToEcl * moonVec;
            Spherical moonV = new Spherical(moonVec);

            // The shift is +0.5 arcsec in longitude and -0.25 arcsec in latitude.
            moonV = new Spherical(moonV.LonEast + _moonLonCorr, moonV.Lat + _moonLatCorr, moonV.Radius);

            return (_crsToEcl.Transpose() * new Vector(moonV));
        }
    } // LunarPrediction
}
