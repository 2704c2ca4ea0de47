using HirosePS.SofaJpl;

namespace Lunar
{
    /// <summary>
    /// Encapsulates the observed information -- the angles measured.
    /// </summary>
    class LunarAngles
    {
        /// <summary>
        /// Limb of the moon used when taking lunar distance observation.
        /// </summary>
        public enum DistLimb {
            /// <summary>
            /// Observed moon's nearest limb to target.
            /// </summary>
            Near, 
            
            /// <summary>
            /// Observed moon center to target center.
            /// </summary>
            Center,
            
            /// <summary>
            /// Observed moon's limb farthest from target.
            /// </summary>
            Far }
            
        ;
        /// <summary>
        /// Limb of the moon or the target used when taking altitude observation.
        /// </summary>
        public enum AltLimb {
            /// <summary>
            /// Observed upper limb.
            /// </summary>
            Upper,
            
            /// <summary>
            /// Observed center.
            /// </summary>
            Center,
            
            /// <summary>
            /// Observed lower limb.
            /// </summary>
            Lower }
            
        ;

        /// <summary>
        /// The name that the moon-like object (for example, the moon) has been given
        /// for the purpose of storing the observation.
        /// </summary>
        private string _moonName;

        /// <summary>
        /// The name that the target (for example, a star) has been given for the purpose
        /// of storing the observation.
        /// </summary>
        private string _targetName;

        /// <summary>
        /// The lunar distance, in radians, measured.
        /// </summary>
        private double _lunarDist;

        /// <summary>
        /// The limb of the moon used in the taking of the observation.
        /// </summary>
        private DistLimb _moonDistLimb;

        /// <summary>
        /// The limb of the target used in the taking of the observation.
        /// </summary>
        private DistLimb _targetDistLimb;
        
        /// <summary>
        /// The moon altitude observed, in radians, not corrected for refraction, dip and
        /// semidiameter.  "Refracted altitude."
        /// </summary>
        private double _moonRefAlt;
        
        /// <summary>
        /// The target altitude observed, in radians, not corrected for refraction, dip and
        /// semidiameter.  "Refracted altitude."
        /// </summary>
        private double _targetRefAlt;
        
        /// <summary>
        /// The moon altitude observed, in radians, corrected for refraction, but not dip and
        /// semidiameter.  "True altitude."
        /// </summary>
        private double _moonUnrefAlt;
        
        /// <summary>
        /// The target altitude observed, in radians, corrected for refraction, but not dip and
        /// semidiameter.  "True altitude."
        /// </summary>
        private double _targetUnrefAlt;
        
        /// <summary>
        /// The limb of the moon used when taking the observation.
        /// </summary>
        private AltLimb _moonAltLimb;

        /// <summary>
        /// The limb of the target used when taking the observation.
        /// </summary>
        private AltLimb _targetAltLimb;

        /// <summary>
        /// This field is true if the moon altitude was not observed.  It is false
        /// if a refracted moon altitude was observed.
        /// </summary>
        private bool _noMoonAltObs;

        /// <summary>
        /// This field is true if the target altitude was not observed.  It is false
        /// if a refracted target altitude was observed.
        /// </summary>
        private bool _noTargetAltObs;

        /// <summary>
        /// This field is true if the lunar distance was not observed.  It is false
        /// if the lunar distance was observed.
        /// </summary>
        private bool _noDistObs;
        
        /// <summary>
        /// The atmosphere in which the observation was made.
        /// </summary>
        private Atmosphere _atmosphere;

        /// <summary>
        /// Parameterized constructor which stores all the relevant parameters.
        /// </summary>
        /// <param name="moonName">Name of the moon-like object, where the light rays bend.</param>
        /// <param name="targetName">Name of the observed target, where the light rays start.</param>
        /// <param name="noDistanceObs">True if no lunar distance was observed.</param>
        /// <param name="lunarDistance">Lunar distance, if it was observed.</param>
        /// <param name="moonLunarDistanceLimb">The limb of the moon used when taking the observation.</param>
        /// <param name="targetLunarDistanceLimb">The limb of the target used when taking the observation.</param>
        /// <param name="noMoonAltitudeObs">True if no moon altitude was observed.</param>
        /// <param name="moonAltitude">Moon altitude, in radians, if it was observed,
        /// and if it was refracted (not true altitude).</param>
        /// <param name="moonAltitudeLimb">The limb of the moon used when taking the
        /// moon altitude observation.</param>
        /// <param name="noTargetAltitudeObs">True if no target altitude was observed.</param>
        /// <param name="targetAltitude">Target altitude, in radians, if it was observed,
        /// and if it was refracted (not true altitude).</param>
        /// <param name="targetAltitudeLimb">The limb of the target used when taking the
        /// target altitude observation.</param>
        /// <param name="atmosphere">The atmosphere in which the observation was taken,
        /// including temperature and pressure.</param>
        public LunarAngles(string moonName, string targetName, bool noDistanceObs,
            double lunarDistance, DistLimb moonLunarDistanceLimb,
            DistLimb targetLunarDistanceLimb, bool noMoonAltitudeObs,
            double moonAltitude, AltLimb moonAltitudeLimb,
            bool noTargetAltitudeObs, double targetAltitude,
            AltLimb targetAltitudeLimb, Atmosphere atmosphere)
        {
            _moonName = moonName;
            _targetName = targetName;
            _noDistObs = noDistanceObs;
            _lunarDist = lunarDistance;
            _moonDistLimb = moonLunarDistanceLimb;
            _targetDistLimb = targetLunarDistanceLimb;
            // The No... flags decide whether a value is used; getResiduals reads the altitudes and
            // the distance only when their flag is false.
            _noMoonAltObs = noMoonAltitudeObs;
            _moonRefAlt = moonAltitude;
            _moonAltLimb = moonAltitudeLimb;
            _noTargetAltObs = noTargetAltitudeObs;
            _targetRefAlt = targetAltitude;
            _targetAltLimb = targetAltitudeLimb;
            _atmosphere = atmosphere;

            // Unrefract the observed altitudes.
            _moonUnrefAlt = atmosphere.Unrefract(moonAltitude);
            _targetUnrefAlt = atmosphere.Unrefract(targetAltitude);
        }
        
        public string MoonName
        {
            get
            {
                return _moonName;
            }
        }

        public string TargetName
        {
            get
            {
                return _targetName;
            }
        }

        public double MoonRefAlt
        {
            get
            {
                return _moonRefAlt;
            }
        }
        
        public double MoonUnrefAlt
        {
            get
            {
                return _moonUnrefAlt;
            }
        }
        
        public double TargetRefAlt
        {
            get
            {
                return _targetRefAlt;
            }
        }
        
        public double TargetUnrefAlt
        {
            get
            {
                return _targetUnrefAlt;
            }
        }
        
        public AltLimb MoonAltLimb
        {
            get
            {
                return _moonAltLimb;
            }
        }

        public AltLimb TargetAltLimb
        {
             get
             {
                 return _targetAltLimb;
             }
        }

        /// <summary>
        /// Returns the measured distance with no refraction correction; the prediction side
        /// supplies refracted values to match.
        /// </summary>
        public double RefLunarDist
        {
            get
            {
                return _lunarDist;
            }
        }

        public DistLimb MoonDistLimb
        {
            get
            {
                return _moonDistLimb;
            }
        }

        public DistLimb TargetDistLimb
        {
             get
             {
                 return _targetDistLimb;
             }
        }

        public bool NoDistObs
        {
            get
            {
                return _noDistObs;
            }
        }

        public bool NoMoonAltObs
        {
            get
            {
                return _noMoonAltObs;
            }
        }

        public bool NoTargetAltObs
        {
            get
            {
                return _noTargetAltObs;
            }
        }
        
        /// <summary>
        /// The same atmosphere used for unrefracting the altitudes.
        /// </summary>
        public Atmosphere Atmosphere
        {
            get
            {
                return _atmosphere;
            }
        }
    }
}
