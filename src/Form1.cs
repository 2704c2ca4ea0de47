/*
 * Main window of the calculator: it collects two bodies, the observer's position, a time, observed
 * altitudes and a lunar distance, and when OK is pressed it prints a text report in an OutputForm.
 * The buttons unlock in a fixed order (body #1, body #2, topocenter, time, OK), so okButton_Click
 * can rely on every dialog having returned OK at least once. okButton_Click first sets the shared
 * state that the rest of the file reads: the static _format, the resolution fields and _dip. It
 * then reads the observed angles, builds a LunarPrediction, optionally solves for time with
 * LinearSolution, and appends report sections through the append and format helpers. Settings are
 * restored into the dialogs in the constructor and saved from the same dialogs when the form
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Text;


using HirosePS.SofaJpl;

namespace
Lunar
{
    partial class Form1 : Form
    {
#region attributes

		/// <summary>
		/// combines label and limb so a label can be used in a combo box
		/// </summary>
		private class altitudeLimb
		{
			/// <summary>
			/// Pairs the label shown in a combo box with the limb value it stands for; both are
			/// fixed when the object is built.
			/// </summary>
			private string _name;
			private LunarAngles.AltLimb _limb;
			
			public altitudeLimb(string name, 
				LunarAngles.AltLimb limb) { _name = name; _limb = limb; }
			/// <summary>
			/// The combo box shows this text, and moonLimb_Change and sunLimb_Change compare it
			/// with "center", so renaming the center entry changes when the center-of-light boxes
			/// become available.
			/// </summary>
			public override string ToString() { return _name;  }
			/// <summary>
			/// Read by getObservedAngles and the body button handlers after casting SelectedItem
			/// back to this type.
			/// </summary>
			public LunarAngles.AltLimb Limb { get { return _limb; } }
		}

		/// <summary>
		/// Same pairing as altitudeLimb, but for the limb used in the lunar distance measurement,
		/// which has its own enum type.
		/// </summary>
		private class distanceLimb
		{
			private string _name;
			private LunarAngles.DistLimb _limb;
			
			public distanceLimb(string name, 
				LunarAngles.DistLimb limb) { _name = name; _limb = limb; }
			public override string ToString() { return _name;  }
			public LunarAngles.DistLimb Limb { get { return _limb; } }
		}
        /// <summary>
        /// Chosen angle display style. Besides picking format strings, it scales the precision
        /// entry in okButton_Click: D leaves it alone, DM divides the accuracy by 60 and DMS by
        /// 3600, so the entry is read in degrees, minutes or seconds.
        /// </summary>
        enum angleFormat	{ D, DM, DMS }

		private class sexagesimalFormat
		{
            private string _name;
            private angleFormat _format;
			
            /// <summary>
            /// Pairs a units combo label with its angleFormat; unitsComboBox_SelectedIndexChanged
            /// and okButton_Click read Format from the selected item.
            /// </summary>
            public sexagesimalFormat(string name, 
				angleFormat form) { _name = name; _format = form; }
			public override string ToString() { return _name; }
			public angleFormat Format { get {return _format; } }
		}

		// globals

		private const double siderealSolarRatio = 1.002738;
		/// <summary>
		/// Used to print observer height in feet as well as meters: 10 m / 0.3048 = 32.8 ft, shown
		/// as 33 with the f0 format.
		/// </summary>
		private const double metersPerFoot = 0.3048;
		/// <summary>
		/// Divides per-day rates of the lunar distance to give the per-minute values printed in
		/// appendLunarDistance and appendGeocentricData.
		/// </summary>
		private const double minutesPerDay = 1440;
		/// <summary>
		/// Used only for horizontal parallax, asin(earthRadiusKm / distance); for 384400 km that is
		/// asin(0.01659) ≈ 0.951°, about 57′.
		/// </summary>
		private const double earthRadiusKm = 6378.1366;

		/// <summary>
		/// getDip divides the observer height by this, so that height must also be in meters.
		/// </summary>
		private const float meanEarthRadius = 6.371E+6f;	// meters
		/// <summary>
		/// Negative, so getDip's StationTemperature - height*rate raises the temperature when
		/// reducing to height zero: 100 m adds 0.9 C.
		/// </summary>
		private const float temperatureLapseRate = -0.009f;	// C/m

		/// <summary>
		/// Starting capacity of the report builder; the builder grows past it if the report is
		/// longer.
		/// </summary>
		private const int stringBuilderLength = 10000;

		/// <summary>
		/// Looked up in the application's base directory; the same path is used for loading at
		/// construction and saving at close.
		/// </summary>
		private const string _settingsFilename = "settings.xml"; 
		private string _settingsPath;
		/// <summary>
		/// Holds the values the dialogs restore from and save into; created once in the
		/// constructor.
		/// </summary>
		private UserSettings _settings;
		
		// values derived from globals
		
		private double _dip;
		/// <summary>
		/// Sexagesimal resolution for angles, set in okButton_Click as the reciprocal of the
		/// accuracy in degrees: an accuracy of 0.01′ (1/6000 degree) gives 6000.
		/// </summary>
		private double _angleResolution;
		/// <summary>
		/// Fifteen times _angleResolution because one hour of time or right ascension spans 15
		/// degrees; it is passed to the time dialog and used for hour-valued Sexagesimal values.
		/// </summary>
		private double _timeResolution;
		/// <summary>
		/// Decimal places for unit-vector components; _modulusResolution is one less and sets the
		/// digits of the exponent format used for vector lengths.
		/// </summary>
		private int _unitVectorResolution;
		private int _modulusResolution;
		/// <summary>
		/// Static and set only in okButton_Click; every format helper switches on it, and before
		/// the first OK it holds the enum default D.
		/// </summary>
		private static angleFormat _format;

		/// <summary>
		/// Body #1 dialog is built with true and body #2 with false. Both instances live as long as
		/// the form, so the user's last choices stay in them between presses of OK.
		/// </summary>
		private BodySelectForm	_bodySelectDialog1 = new BodySelectForm(true);
		private BodySelectForm	_bodySelectDialog2 = new BodySelectForm(false);
		/// <summary>
		/// Supplies topocenter, atmosphere and deflection of the vertical to the prediction; its
		/// topocenter is also forwarded to the time dialog.
		/// </summary>
		private TopocenterForm	_topocenterDialog  = new TopocenterForm();
		/// <summary>
		/// Supplies the observation time and polar motion; GetTime is called with the time
		/// resolution computed on each OK.
		/// </summary>
		private TimeDialog		_timeDialog   = new TimeDialog();

		// isolated so that an extra limb can be added for VLBI; lunar distance never gets VLBI, so altitude is implied

		altitudeLimb[] _altitudeLimbs = new altitudeLimb[] {
			new altitudeLimb("upper", LunarAngles.AltLimb.Upper),
			new altitudeLimb("center", LunarAngles.AltLimb.Center),	// call it 'center' at interface
			new altitudeLimb("lower", LunarAngles.AltLimb.Lower) };

		// distance limbs should mesh with predicted limbs

		distanceLimb[] _distanceLimbs = new distanceLimb[] {
			new distanceLimb("far", LunarAngles.DistLimb.Far),
			new distanceLimb("center", LunarAngles.DistLimb.Center),	// call it 'center' at interface
			new distanceLimb("near", LunarAngles.DistLimb.Near) };
			

		/// <summary>
		/// Items of unitsComboBox; the constructor selects DM by matching its label.
		/// </summary>
		sexagesimalFormat[] _sexagesimalFormats = new sexagesimalFormat[] {
			new sexagesimalFormat("D", angleFormat.D),
			new sexagesimalFormat("DM", angleFormat.DM),
			new sexagesimalFormat("DMS", angleFormat.DMS) };

#endregion

#region methods

    public Form1()
        {
			InitializeComponent();

			// Each handler enables the next button only after its dialog returns OK:
			// body1Button_Click enables body #2, body2Button_Click enables Topocenter,
			// positionButton_Click enables Time and timeButton_Click enables OK.
			body2Button.Enabled = false;	// after body 1 established
			topocenterButton.Enabled = false;		// after body 2 established
			timeButton.Enabled = false;		// after topocenter established
			okButton.Enabled = false;		// after time established

			// titles

			_bodySelectDialog1.Text = "Choose Body #1";
			_bodySelectDialog2.Text = "Choose Body #2";

			// observed angles

			moonDegBox.Text = string.Empty;
			// Clearing the designer's sample text matters: getObservedAngles treats a group whose
			// three boxes are all empty as not observed, so leftover text would be read as a
			// measurement.
			moonMinBox.Text = string.Empty;
			moonSecBox.Text = string.Empty;
			sunDegBox.Text = string.Empty;
			sunMinBox.Text = string.Empty;
			sunSecBox.Text = string.Empty;
			distDegBox.Text = string.Empty;
			distMinBox.Text = string.Empty;
			distSecBox.Text = string.Empty;

			// limb combo boxes

			moonAltLimbCombo.Items.AddRange(_altitudeLimbs);
			// The same limb arrays fill both the moon and the target combos, so each pair shows
			// the same items in the same order.
			moonDistLimbCombo.Items.AddRange(_distanceLimbs);
			sunAltLimbCombo.Items.AddRange(_altitudeLimbs);
			sunDistLimbCombo.Items.AddRange(_distanceLimbs);

			// start out with expected limbs

			moonAltLimbCombo.SelectedIndex = moonAltLimbCombo.FindString("Lower");
			// FindString is a case-insensitive prefix match in Windows Forms, so "Near" finds the
			// "near" item. Each assignment fires the limb handler, which returns early until both
			// combos of its pair have a selection.
			moonDistLimbCombo.SelectedIndex = moonDistLimbCombo.FindString("Near");
			sunAltLimbCombo.SelectedIndex = sunAltLimbCombo.FindString("Lower");
			sunDistLimbCombo.SelectedIndex = sunDistLimbCombo.FindString("Near");

			// center of light boxes

			moonCenterOfLightBox.Checked = false;
			// Center-of-light stays disabled until a planet or moon is chosen and both of its limb
			// combos read center.
			moonCenterOfLightBox.Enabled = false;
			sunCenterOfLightBox.Checked = false;
			sunCenterOfLightBox.Enabled = false;

			// units combo boxes

			unitsComboBox.Items.AddRange(_sexagesimalFormats);
			// Setting SelectedIndex raises unitsComboBox_SelectedIndexChanged, which sets the
			// precision label to "min" to match the DM choice.
			unitsComboBox.SelectedIndex = unitsComboBox.FindString("DM");

			// precision

			precisionBox.Text = ".01";	// arc second


			// setup settings file
			
            _settingsPath = AppDomain.CurrentDomain.BaseDirectory + _settingsFilename;
            
            // The settings object is handed to three dialogs to restore their last entries;
            // Form1_FormClosed saves the same three dialogs back to this path.
            _settings = new UserSettings(_settingsPath);
		
			// tell forms to look at settings

			_bodySelectDialog1.Restore(_settings);
			_topocenterDialog.Restore(_settings);
			_timeDialog.Restore(_settings);
		}


#region methods to retrieve and display calculation results

		//
		// retrieve user input

		private LunarAngles getObservedAngles()
		{
			// Reads the three observed angle groups from their text boxes, converts each to
			// radians and packs them with the chosen limbs, bodies and atmosphere into a
			// LunarAngles. A group counts as missing only if all three boxes are empty; otherwise
			// empty boxes count as zero, so 30 in degrees with blank minutes and seconds is
			// 30°00′00″.
			double lunarAlt;
			double lunarDist;
			double targetAlt;
			bool noLunarAlt;
			bool noLunarDist;
			bool noTargetAlt;

			// the logic built in here assumes that if you don't enter everything, it won't do anything to solve the values

			int degLength = moonDegBox.Text.Length;
			int minLength = moonMinBox.Text.Length;
			int secLength = moonSecBox.Text.Length;

			if ((degLength == 0) && (minLength == 0) && (secLength == 0))
			{
				noLunarAlt = true;
				lunarAlt = 0;
			}
			else
			{
				noLunarAlt = false;
				double deg=0, min=0, sec=0;

				// double.Parse uses the current culture and throws on text it cannot read, which
				// ends the OK handler before any output window appears.
				if (degLength != 0)
					deg = double.Parse(moonDegBox.Text);
				if (minLength != 0)
					min = double.Parse(moonMinBox.Text);
				if (secLength != 0)
					sec = double.Parse(moonSecBox.Text);

				// _dip must already hold this run's value; okButton_Click sets it before calling
				// here. Subtracting it lowers the reading: 20° with a 6′ dip becomes 19°54′.
				lunarAlt = (Angle.DmsToRad(deg, min, sec) - _dip);
			}

			degLength = sunDegBox.Text.Length;
			minLength = sunMinBox.Text.Length;
			secLength = sunSecBox.Text.Length;

			if ((degLength == 0) && (minLength == 0) && (secLength == 0))
			{
				noTargetAlt = true;
				targetAlt = 0;
			}
			else
			{
				noTargetAlt = false;
				double deg=0, min=0, sec=0;

				if (degLength != 0)
					deg = double.Parse(sunDegBox.Text);
				if (minLength != 0)
					min = double.Parse(sunMinBox.Text);
				if (secLength != 0)
					sec = double.Parse(sunSecBox.Text);

				// Same dip reduction as the moon altitude, using the same _dip.
				targetAlt = (Angle.DmsToRad(deg, min, sec) - _dip);
			}

			degLength = distDegBox.Text.Length;
			minLength = distMinBox.Text.Length;
			secLength = distSecBox.Text.Length;

			if ((degLength == 0) && (minLength == 0) && (secLength == 0))
			{
				noLunarDist = true;
				lunarDist = 0;
			}
			else
			{
				noLunarDist = false;
				double deg=0, min=0, sec=0;

				if (degLength != 0)
					deg = double.Parse(distDegBox.Text);
				if (minLength != 0)
					min = double.Parse(distMinBox.Text);
				if (secLength != 0)
					sec = double.Parse(distSecBox.Text);

				// no dip adjustment for lunar distance
				lunarDist = Angle.DmsToRad(deg, min, sec);
			}

			// get limbs

			LunarAngles.DistLimb moonDistLimb = ((distanceLimb) moonDistLimbCombo.SelectedItem).Limb;
			// These casts assume every combo has a selection, which the constructor guarantees by
			// selecting a default limb in each.
			LunarAngles.DistLimb targetDistLimb = ((distanceLimb) sunDistLimbCombo.SelectedItem).Limb;
			LunarAngles.AltLimb moonAltLimb = ((altitudeLimb) moonAltLimbCombo.SelectedItem).Limb;
			LunarAngles.AltLimb targetAltLimb = ((altitudeLimb) sunAltLimbCombo.SelectedItem).Limb;

			// Each value travels with its own no-observation flag, so a zero angle here does not
			// by itself mean that the angle is missing.
			LunarAngles ret = new LunarAngles(_bodySelectDialog1.BodyName, _bodySelectDialog2.BodyName, 
				noLunarDist, lunarDist, moonDistLimb, targetDistLimb,
				noLunarAlt, lunarAlt, moonAltLimb, 
				noTargetAlt, targetAlt, targetAltLimb,
				_topocenterDialog.Atmosphere);

			return ret;
		}

		//
		// append time to a string builder

		private StringBuilder appendTime(StringBuilder sb, ObsTime time)
		{
			// local observer time

			sb.Append(time.ToString());
			// Prints the observer's time, then adds UT1, TT and GAT lines only when the observer's
			// scale differs from them; when the observer's date is flagged as Julian calendar,
			// every scale line is printed. TDB is printed in every case.
			if (time.JulianCalendar) sb.Append(" (Julian cal.)");
			sb.AppendLine();

			// UT1 time if different from observer

			if ((time.Scale != ObsTime.TimeScale.UT1)  ||  time.JulianCalendar)
				sb.AppendLine(new TimeFields(time.UT1, time.Resolution).ToString() + " UT1");

			// TT time if different from observer

			if ((time.Scale != ObsTime.TimeScale.TT)  ||  time.JulianCalendar)
				sb.AppendLine(new TimeFields(time.TT, time.Resolution).ToString() + " TT");

			// always show TDB

			sb.AppendLine(new TimeFields(time.TDB, time.Resolution).ToString() + " TDB");

			// Greenwich apparent time; GAST (SOFA gst06a) is more convenient

			JulianDate gat = time.GreenwichApparentTime();

			// GAT if different from observer

			if ((time.Scale != ObsTime.TimeScale.GAT)  ||  time.JulianCalendar)
				sb.AppendLine(new TimeFields(gat, time.Resolution).ToString() + " GAT");

			// TT Julian date, GAT-UT1 hms, dUT1 hms

			sb.AppendFormat("{0:f1} + {1:f6} = TT Julian date\n", 
				time.TT.DatePart, time.TT.TimePart);
			// GAT minus UT1 is converted to hours and printed with a sign at the time resolution.
			Duration dgat = gat - time.UT1;
			sb.AppendFormat("{0:+dhms} GAT-UT1\n", 
				new Sexagesimal(dgat.ToHours(), time.Resolution));
			sb.AppendFormat("{0:+dhms} delta T\n",
				new Sexagesimal(time.DeltaT().ToHours(), time.Resolution));

			// Polar motion is printed as a signed pair through the nutation formatter.
			sb.Append(formatPolarMotion(_timeDialog.PoleX, _timeDialog.PoleY));
			sb.Append(" polar motion x, y\n");

			return sb;
		}

		//
		// append topocenric information

		private StringBuilder appendTopocenter(StringBuilder sb, ObsTime time, ObsLatLon observer)
		{
			// geodetic coordinates

			sb.AppendFormat("{0} {1}\n", 
				formatGeodetic(observer.Lon, observer.Lat), " east lon, north lat");
			// Height is held in meters and converted to feet with metersPerFoot.
			sb.AppendFormat("{0:f1} meters ({1:f0} feet) above ellipsoid\n",
				observer.Height, observer.Height/metersPerFoot);

			// A Topocenter is built from the same latitude, longitude and height so its ITRS
			// vector can be printed as a unit vector plus a length in km.
			Topocenter obs = new Topocenter(observer.Lat, observer.Lon, observer.Height);
			sb.Append(formatVector(obs.ToVector(), "ITRS unit vector", "km vector magnitude"));

			// Deflection of the vertical comes from the topocenter dialog and is printed as a
			// signed pair.
			sb.Append(formatDeflectionOfVertical(_topocenterDialog.Xi, _topocenterDialog.Eta));
			sb.Append(" deflection of vertical xi, eta\n");

			return sb;
		}

		//
		// append atmospheric information

		private StringBuilder appendAtmosphere(StringBuilder sb, HirosePS.SofaJpl.Atmosphere atmosphere)
		{
			// Reports the atmosphere and derives whichever of relative humidity and dew point was
			// not given: when HumidityIsRelative is set the Humidity value is treated as a
			// percentage, otherwise the code treats it as the dew point in C.
			float stationTemp = atmosphere.StationTemperature;
			float pressure = atmosphere.StationPressure;
			float humidity;
			float dewPointTemp;

			if (atmosphere.HumidityIsRelative)
			{
				humidity = atmosphere.Humidity;
				// At 0% the log of 1% is used instead; the dew point that results is never shown,
				// because the dew point line is skipped when humidity is zero.
				float logHumidity = humidity == 0 ? 1 : humidity;	// ln(0) is not allowed

				const float b = 17.67f;	// Bolton 1980
				const float d = 243.5f;	// Bolton 1980

				// Magnus-type inversion with Bolton's constants. At 20 C and 100%, g =
				// 17.67*20/263.5 = 1.341 and the dew point is 243.5*1.341/(17.67-1.341) = 20.0 C,
				// equal to the air temperature as at saturation.
				float g = (float) Math.Log(logHumidity/100) + ((b*stationTemp)/(d+stationTemp));
				dewPointTemp = ((d*g)/(b-g));
			}
			else
			{
				// get enhancement factor

				float enhancementFactor = HirosePS.SofaJpl.Atmosphere.EnhancementFactor(pressure*100, stationTemp);	// Pa

				// get saturation vapor pressure

				float sat_vapor_pressure = (float) HirosePS.SofaJpl.Atmosphere.SaturationVaporPressure(stationTemp)/100;	// mb

				// make all measurements compatible simple Buck work

				float watVapPartPress = (float) atmosphere.WaterVaporPartialPressure;    // mb
				// Both ratios carry the same enhancement factor and pressure, so these cancel and
				// the humidity below reduces to vapor pressure over saturation vapor pressure: 12
				// mb over 24 mb gives 50%. EnhancementFactor gets the pressure times 100 because
				// it takes pascals.
				float eOverP = enhancementFactor * watVapPartPress/pressure;								// ratio
				float eSatOverP = enhancementFactor * sat_vapor_pressure/pressure;						// ratio

				// calculate humidity

				humidity = eOverP/eSatOverP * 100.0f;	// percent

				// In this branch the Humidity value itself is shown as the dew point.
				dewPointTemp = atmosphere.Humidity;
			}

			sb.AppendLine("\natmosphere");
			sb.AppendFormat("{0:f1} C ({1:f1} F) at observer\n",
				atmosphere.StationTemperature, atmosphere.StationTemperature*1.8+32);
			// Both pressures are also shown in inches of mercury, using the library's
			// millibars-per-inch constant.
			sb.AppendFormat("{0,6:f1} mb ({1,5:f2}″ Hg) altimeter setting\n",
				atmosphere.AltimeterSetting, 
				atmosphere.AltimeterSetting / HirosePS.SofaJpl.Atmosphere.MillibarsPerInchHg);
			sb.AppendFormat("{0,6:f1} mb ({1,5:f2}″ Hg) air pressure\n",
				atmosphere.StationPressure, 
				atmosphere.StationPressure / HirosePS.SofaJpl.Atmosphere.MillibarsPerInchHg);
			sb.AppendFormat("{0:f1}% relative humidity\n", humidity);

			// With zero relative humidity the dew point line is left out.
			if (humidity != 0)
				sb.AppendFormat("{0:f1} C ({1:f1} F) dew point\n", 
					dewPointTemp, dewPointTemp*1.8+32);

			// Partial pressure divided by station pressure, both in mb, giving a plain fraction.
			sb.AppendFormat("{0:f4} water vapor partial pressure fraction\n", 
					atmosphere.WaterVaporPartialPressure / atmosphere.StationPressure);

			// Refractive index of the atmosphere at its configured wavelength, printed to seven
			// decimals.
			sb.AppendFormat("{0:f7} index of refraction at {1:f0} nm\n", 
				atmosphere.IndexOfRefraction(), atmosphere.Wavelength);

			return sb;
		}

		//
		// append altitudes

		private StringBuilder appendAltitudes(StringBuilder sb, LunarAngles observed, LunarPrediction predicted)
		{

			// lunar altitude

			sb.AppendFormat("\n{0}\n", observed.MoonName);

			// Prints for each body either a forward reduction or a backward one, then the
			// predicted azimuth. With no observation, the computed altitude is carried to the
			// value an instrument would read. With an observation, the reading is carried back to
			// an unrefracted center altitude and compared with the prediction.
			double bodySD, approxApparentCenter, refraction, apparentCenter;
			string altLimb;
			string blanks;

			// Limb label text only; an unexpected enum value throws.
			switch (observed.MoonAltLimb)
			{
				case LunarAngles.AltLimb.Lower:
					altLimb = "lower limb";
					break;
				case LunarAngles.AltLimb.Center:
					altLimb = "center";
					break;
				case LunarAngles.AltLimb.Upper:
					altLimb = "upper limb";
					break;
				default:
					throw new Exception("no such limb");
			}
			
			// The semidiameter for the chosen limb is added to the center altitude in the forward
			// path and removed from the reading in the backward path; a value of zero skips its
			// line.
			bodySD = predicted.MoonTopoUnrefSD(observed.MoonAltLimb);

			if (observed.NoMoonAltObs)
			{
				string topoAlt = formatElevation(predicted.MoonTopoUnref.El);

				sb.AppendFormat("{0} computed unrefracted center altitude\n", topoAlt);
				// Builds a format mask that right-aligns the later correction values to the width
				// of this altitude string: a 10-character altitude gives "{0,10}".
				blanks = "{0," + topoAlt.Length + '}';

				if (bodySD != 0)
				{
					sb.AppendFormat(blanks, formatSemidiameter(bodySD));
					sb.Append(" unrefracted semidiameter\n");
				}

				// Forward path: unrefracted center plus semidiameter gives the limb, Refract
				// yields its apparent altitude, and the difference is printed as refraction.
				// Adding the dip gives the value a reading from the horizon would show.
				approxApparentCenter = predicted.MoonTopoUnref.El + bodySD;
				apparentCenter = observed.Atmosphere.Refract(approxApparentCenter, Program.Accuracy);

				sb.AppendFormat(blanks, formatRefraction(apparentCenter-approxApparentCenter));
				sb.Append(" refraction\n");
					
				sb.AppendFormat("{0} apparent {1} altitude\n", 
					formatElevation(apparentCenter), altLimb);
					
				sb.AppendFormat(blanks, formatDip(_dip));
				sb.Append(" dip\n");
				
				sb.AppendFormat("{0} apparent altitude + dip\n",
					formatElevation(apparentCenter + _dip));
			}
			else
			{
				// Backward path: this altitude is the one getObservedAngles already reduced by
				// _dip, so the dip line here only reports the value used.
				apparentCenter = observed.MoonRefAlt;
				string observedAlt = formatElevation(apparentCenter);
				blanks = "{0," + observedAlt.Length + '}';

				sb.AppendFormat(blanks, formatDip(_dip));
				sb.Append(" dip\n");

				sb.AppendFormat("{0} apparent {1} altitude\n", 
					observedAlt, altLimb);

				// Unrefract removes refraction; refraction is printed as apparent minus
				// unrefracted, so it is positive when refraction raises the body.
				approxApparentCenter = observed.Atmosphere.Unrefract(apparentCenter);
				sb.AppendFormat(blanks, formatRefraction(apparentCenter-approxApparentCenter));
				sb.Append(" refraction\n");

				if (bodySD != 0)
				{
					sb.AppendFormat(blanks, formatSemidiameter(bodySD));
					sb.Append(" unrefracted semidiameter\n");
				}

				// Removing the semidiameter moves from the observed limb to the center, so the
				// value can be compared with the predicted altitude; observed minus predicted is
				// the residual.
				approxApparentCenter -= bodySD;


				sb.AppendFormat("{0} unrefracted altitude of center\n",
					formatElevation(approxApparentCenter));

				sb.AppendFormat("{0} predicted altitude\n", 
					formatElevation(predicted.MoonTopoUnref.El));

				sb.AppendFormat("{0} observed - predicted\n", 
					formatElevation(approxApparentCenter - predicted.MoonTopoUnref.El));
			}

			sb.AppendFormat("{0} predicted azimuth\n", 
				formatAzimuth(predicted.MoonTopoUnref.Az));

			//
			// target altitude

			sb.AppendFormat("\n{0}\n", observed.TargetName);

			// Limb label for the target, chosen the same way as for the moon.
			switch (observed.TargetAltLimb)
			{
				case LunarAngles.AltLimb.Lower:
					altLimb = "lower limb";
					break;
				case LunarAngles.AltLimb.Center:
					altLimb = "center";
					break;
				case LunarAngles.AltLimb.Upper:
					altLimb = "upper limb";
					break;
				default:
					throw new Exception("No such limb.");
			}
			
			// Target semidiameter for its own altitude limb, used the same way as the moon's.
			bodySD = predicted.TargetTopoUnrefSD(observed.TargetAltLimb);

			if (observed.NoTargetAltObs)
			{
				// No new mask is built here; blanks keeps the width set from the moon's altitude
				// string in whichever moon branch ran.
				sb.AppendFormat("{0} computed unrefracted center altitude\n",
					formatElevation(predicted.TargetTopoUnref.El));

				if (bodySD != 0)
				{
					sb.AppendFormat(blanks, formatSemidiameter(bodySD));
					sb.Append(" unrefracted semidiameter\n");
				}

				approxApparentCenter = predicted.TargetTopoUnref.El + bodySD;
				apparentCenter = observed.Atmosphere.Refract(approxApparentCenter, Program.Accuracy);

				sb.AppendFormat(blanks, formatRefraction(apparentCenter - approxApparentCenter));
				sb.Append(" refraction\n");
					
				sb.AppendFormat("{0} apparent {1} altitude\n", 
					formatElevation(apparentCenter), altLimb);
					
				sb.AppendFormat(blanks, formatDip(_dip));
				sb.Append(" dip\n");
				
				sb.AppendFormat("{0} apparent altitude + dip\n",
					formatElevation(apparentCenter + _dip));
			}
			else
			{
				// The dip line is printed first, before the observed target altitude.
				sb.AppendFormat(blanks, formatDip(_dip));
				sb.Append(" dip\n");

				// This altitude was also reduced by _dip in getObservedAngles.
				apparentCenter = observed.TargetRefAlt;
			
				sb.AppendFormat("{0} apparent {1} altitude\n", 
					formatElevation(apparentCenter), altLimb);

				approxApparentCenter = observed.Atmosphere.Unrefract(apparentCenter);
				sb.AppendFormat(blanks, 
					formatRefraction(apparentCenter - approxApparentCenter));
				sb.Append(" refraction\n");

	
				if (bodySD != 0)
				{
					sb.AppendFormat(blanks, formatSemidiameter(bodySD));
					sb.Append(" unrefracted semidiameter\n");
				}

				approxApparentCenter -= bodySD;

				sb.AppendFormat("{0} unrefracted altitude of center\n",
					formatElevation(approxApparentCenter));

				sb.AppendFormat("{0} predicted altitude\n", 
					formatElevation(predicted.TargetTopoUnref.El));

				sb.AppendFormat("{0} observed - predicted\n", 
					formatElevation(approxApparentCenter - predicted.TargetTopoUnref.El));
			}

			sb.AppendFormat("{0} predicted azimuth\n",
				formatAzimuth(predicted.TargetTopoUnref.Az));

			return sb;
		}

		//
		// display lunar distance

		private StringBuilder appendLunarDistance(StringBuilder sb, LunarAngles observed, LunarPrediction predicted)
		{
			// Builds the computed distance step by step: unrefracted center to center, refraction,
			// refracted center to center, then the two refracted semidiameters for the chosen
			// limbs are added. For example, 60°00′ refracted plus 15′ for the moon and 16′ for the
			// target gives 60°31′, which is compared with the observed angle if one was entered.
			string moonDistLimb;
			double moonRadius, targetRadius;
			string targetDistLimb;

			switch (observed.MoonDistLimb)
			{
				case LunarAngles.DistLimb.Near:
					moonDistLimb = "near limb";
					break;
				case LunarAngles.DistLimb.Center:
					moonDistLimb = "center";
					break;
				case LunarAngles.DistLimb.Far:
					moonDistLimb = "far limb";
					break;
				default:
					throw new Exception("No such limb.");
			}

			switch (observed.TargetDistLimb)
			{
				case LunarAngles.DistLimb.Near:
					targetDistLimb = "near limb";
					break;
				case LunarAngles.DistLimb.Center:
					targetDistLimb = "center";
					break;
				case LunarAngles.DistLimb.Far:
					targetDistLimb = "far limb";
					break;
				default:
					throw new Exception("No such limb.");
			}

			// Both values are added below, so any difference between near and far limbs can only
			// come through the sign of these values.
			moonRadius = predicted.MoonTopoRefSD(observed.MoonDistLimb);
			targetRadius = predicted.TargetTopoRefSD(observed.TargetDistLimb);

			//
			// lunar distance

			sb.AppendFormat("\ntopocentric apparent {0} to {1} angle\n", 
				predicted.Moon.Name, predicted.Target.Name);

			string lunarCenterDist = formatLunarDistance(predicted.TopoUnrefLD);
			sb.AppendFormat("{0} center to center, unrefracted\n", lunarCenterDist);
			// Mask width follows the first distance string so the later corrections line up under
			// it.
			string refractionMask = "{0," + lunarCenterDist.Length + '}';

			// Read once into a local and then increased by the two semidiameters; the
			// center-to-center lines are printed before the additions.
			double compRefLunar = predicted.TopoRefLD();

			sb.AppendFormat(refractionMask, formatRefraction(predicted.TopoUnrefLD-compRefLunar));
			sb.Append(" refraction\n");
			
			sb.AppendFormat("{0} center to center, refracted\n", formatLunarDistance(compRefLunar));
			compRefLunar += moonRadius;
			if (moonRadius != 0)
			{
				sb.AppendFormat(refractionMask, formatSemidiameter(moonRadius));
				sb.AppendFormat(" {0} {1} refracted SD\n", observed.MoonName, moonDistLimb);
			}
			compRefLunar += targetRadius;
			if (targetRadius != 0)
			{
				sb.AppendFormat(refractionMask, formatSemidiameter(targetRadius));
				sb.AppendFormat(" {0} {1} refracted SD\n", observed.TargetName, targetDistLimb);
			}

			// The observed angle and the residual lines appear only when a lunar distance was
			// entered.
			if (!observed.NoDistObs)
				sb.AppendFormat("\n{0} observed angle\n", formatLunarDistance(observed.RefLunarDist));

			sb.AppendFormat("{0}", formatLunarDistance(compRefLunar));
			sb.AppendFormat(" computed {0} to {1}\n", predicted.Moon.Name, predicted.Target.Name);

			if (!observed.NoDistObs)
			{
				// Residual observed minus computed, printed in the signed difference format.
				sb.AppendFormat(refractionMask, formatLunarDifference(observed.RefLunarDist - compRefLunar));
				sb.AppendFormat(" observed - computed\n\n");
			}

			// The rate is divided by 1440, so it is treated as per day: 30° per day prints as
			// 1.25′ per minute. formatLunarRate uses a resolution ten times finer.
			sb.AppendFormat(refractionMask, formatLunarRate(predicted.TopoUnrefLDRate/minutesPerDay));
			sb.Append(" per minute time\n");

			// Share of the total angular velocity that changes the distance, printed as a whole
			// percent.
			sb.AppendFormat("{0:f0}% of total angular velocity\n", predicted.TopoLDRatePercent);
			
			return sb;
		}

		//
		// display LOP crossing angle

		private void appendLopAngle(StringBuilder sb, LunarSolution solution)
		{
			// Crossing angle of the two position lines from the two azimuths, folded into 0 to
			// 90°. Azimuths 30° and 250° differ by 220°, minus 180° gives 40°; a difference of
			// 120° is replaced by its supplement, 60°.
			double anglePlaneTangents = Math.Abs(solution.Predicted.MoonTopoUnref.Az - 
				solution.Predicted.TargetTopoUnref.Az);

			if (anglePlaneTangents > Math.PI)
				anglePlaneTangents -= Math.PI;

			if (anglePlaneTangents > (Math.PI/2))
				anglePlaneTangents = Angle.Supplement(anglePlaneTangents);

			sb.AppendFormat("{0} LOP crossing angle\n", formatObliquity(anglePlaneTangents));
		}
		//
		// display topocentric unit vectors (had to be topocentric because required for solution)

		public void appendTopocentricVectors(StringBuilder sb, LunarPrediction predicted)
		{
			// Geometric states include velocity and print through formatPVVector; astrometric and
			// apparent positions are position only and print as a unit vector plus a distance.
			sb.AppendLine("\ntopocentric geometric ICRS position & velocity");
			sb.AppendLine(predicted.Moon.Name);
			sb.Append(formatPVVector(predicted.Moon.TopocentricGeometric(
				predicted.Time.TDB, predicted.ObserverPV)));
			sb.AppendLine(predicted.Target.Name);
			sb.Append(formatPVVector(predicted.Target.TopocentricGeometric(
				predicted.Time.TDB, predicted.ObserverPV)));

			sb.AppendLine("\ntopocentric astrometric ICRS position");
			sb.AppendLine(predicted.Moon.Name);
			sb.Append(formatVector(predicted.Moon.TopocentricAstrometric(predicted.Time.TDB,
				predicted.ObserverPV.Position), "unit vector", "distance (km)"));
			sb.AppendLine(predicted.Target.Name);
			sb.Append(formatVector(predicted.Target.TopocentricAstrometric(predicted.Time.TDB,
				predicted.ObserverPV.Position), "unit vector", "distance (km)"));

			sb.AppendLine("\ntopocentric apparent ICRS position");
			sb.AppendLine(predicted.Moon.Name);
			sb.Append(formatVector(predicted.MoonTopoAppCrs, "unit vector", "distance (km)"));
			sb.AppendLine(predicted.Target.Name);
			sb.Append(formatVector(predicted.TargetTopoAppCrs, "unit vector", "distance (km)"));
		}

		//
		// display every flavor of ICRF and horizon coordinates in every unit known

        public void appendGeocentricData(StringBuilder sb, LunarPrediction predicted)
        {
			sb.AppendLine("\nbarycentric ICRS position and velocity");

			// An Earth body is built here from the prediction's ephemeris and accuracy only to
			// print its barycentric state.
			JplBody earth = new JplBody(JplEphemeris.Body.Earth, predicted.JplEphemeris, predicted.Accuracy);

			sb.AppendLine("Earth");
			sb.Append(formatPVVector(earth.Barycentric(predicted.Time.TDB)));
			sb.AppendLine(predicted.Moon.Name);
			sb.Append(formatPVVector(predicted.Moon.Barycentric(predicted.Time.TDB)));
			sb.AppendLine(predicted.Target.Name);
			sb.Append(formatPVVector(predicted.Target.Barycentric(predicted.Time.TDB)));

			sb.AppendLine("\ngeocentric geometric ICRS position and velocity");

			// The observer's geocentric state is taken from the prediction and printed like the
			// body states.
			sb.AppendLine("topocenter");
			sb.Append(formatPVVector(predicted.ObserverPV));
			sb.AppendLine(predicted.Moon.Name);
			sb.Append(formatPVVector(predicted.Moon.GeocentricGeometric(predicted.Time.TDB)));
			sb.AppendLine(predicted.Target.Name);
			sb.Append(formatPVVector(predicted.Target.GeocentricGeometric(predicted.Time.TDB)));

			sb.AppendLine("\ngeocentric astrometric ICRS position");
			sb.AppendFormat("{0}\n", predicted.Moon.Name);
			sb.Append(formatVector(predicted.Moon.GeocentricAstrometric(predicted.Time.TDB), "unit vector", "distance (km)"));
			sb.AppendFormat("{0}\n", predicted.Target.Name);
			sb.Append(formatVector(predicted.Target.GeocentricAstrometric(predicted.Time.TDB), "unit vector", "distance (km)"));

			sb.AppendFormat("\n{0} geocentric apparent place\n", predicted.Moon.Name);
			sb.AppendFormat("{0} GCRS unit vector\n", formatVector(predicted.MoonGeoAppCrs));
			// Equinox RA and dec come from rotating the GCRS apparent vector. The CIRS rotation is
			// applied only outside Horizons mode; in that mode cirsRaDec keeps its (0,0)
			// placeholder and is not printed.
			Spherical equinoxRaDec = new Spherical(predicted.GcrsToEquator*predicted.MoonGeoAppCrs);
			Spherical cirsRaDec = new Spherical(0,0);
			if (!predicted.HorizonsMode)
				cirsRaDec = new Spherical(predicted.GcrsToCirs*predicted.MoonGeoAppCrs);
			sb.AppendFormat("{0} equinox RA, dec\n", formatRaDec(equinoxRaDec));
			if (!predicted.HorizonsMode)
				sb.AppendFormat("{0} intermediate RA\n", formatSiderealTime(cirsRaDec.RA));
			sb.AppendFormat("{0} ecliptic true lon, lat\n", formatEcliptical(predicted.GcrsToEcliptic*predicted.MoonGeoAppCrs));
			sb.AppendFormat("{0} SHA\n", formatHourAngle(equinoxRaDec.LonWest));
			// Outside Horizons mode GHA is the Earth rotation angle minus the intermediate RA; in
			// Horizons mode it is GAST minus equinox RA. The difference goes through
			// Angle.NormPlus before formatting.
			if (!predicted.HorizonsMode)
				sb.AppendFormat("{0} GHA\n", formatHourAngle(Angle.NormPlus(predicted.Era - cirsRaDec.RA)));
			else
				sb.AppendFormat("{0} GHA\n", formatHourAngle(Angle.NormPlus(predicted.Gast - equinoxRaDec.RA)));
			sb.AppendFormat("{0} ITRS E lon, N lat\n", formatGeodetic(predicted.GcrsToItrs*predicted.MoonGeoAppCrs));
			sb.AppendFormat("{0} geocentric az, el\n", formatAzEl(predicted.GcrsToHorizontal*predicted.MoonGeoAppCrs));
			sb.AppendFormat("{0} apparent semidiameter\n", formatSemidiameter(predicted.MoonGeoSD()));
			// Horizontal parallax from the apparent distance: about 384400 km gives
			// asin(6378.1366/384400) ≈ 0.951°, about 57′.
			sb.AppendFormat("{0} horizontal parallax\n", formatSemidiameter(Math.Asin(earthRadiusKm/predicted.MoonGeoAppCrs.Modulus())));

			sb.AppendFormat("\n{0} geocentric apparent place\n", predicted.Target.Name);
			sb.AppendFormat("{0} GCRS unit vector\n", formatVector(predicted.TargetGeoAppCrs));
			equinoxRaDec = new Spherical(predicted.GcrsToEquator*predicted.TargetGeoAppCrs);
			if (!predicted.HorizonsMode)
				cirsRaDec = new Spherical(predicted.GcrsToCirs*predicted.TargetGeoAppCrs);
			sb.AppendFormat("{0} equinox RA, dec\n", formatRaDec(equinoxRaDec));
			if (!predicted.HorizonsMode)
				sb.AppendFormat("{0} intermediate RA\n", formatSiderealTime(cirsRaDec.RA));
			sb.AppendFormat("{0} ecliptic true lon, lat\n", formatEcliptical(predicted.GcrsToEcliptic*predicted.TargetGeoAppCrs));
			sb.AppendFormat("{0} SHA\n", formatHourAngle(equinoxRaDec.LonWest));
			if (!predicted.HorizonsMode)
				sb.AppendFormat("{0} GHA\n", formatHourAngle(Angle.NormPlus(predicted.Era - cirsRaDec.RA)));
			else
				sb.AppendFormat("{0} GHA\n", formatHourAngle(Angle.NormPlus(predicted.Gast - equinoxRaDec.RA)));
			sb.AppendFormat("{0} ITRS E lon, N lat\n", formatGeodetic(predicted.GcrsToItrs*predicted.TargetGeoAppCrs));
			sb.AppendFormat("{0} geocentric az, el\n", formatAzEl(predicted.GcrsToHorizontal*predicted.TargetGeoAppCrs));
			sb.AppendFormat("{0} apparent semidiameter\n", formatSemidiameter(predicted.TargetGeoSD()));
			sb.AppendFormat("{0} horizontal parallax\n", formatSemidiameter(Math.Asin(earthRadiusKm/predicted.TargetGeoAppCrs.Modulus())));

			sb.AppendFormat("\npredicted geocentric apparent {0} to {1} angle\n", 
				predicted.Moon.Name, predicted.Target.Name);
			sb.AppendFormat("{0} center to center\n", formatLunarDistance(predicted.GeoLD));
			// The geocentric rate is divided by minutesPerDay just like the topocentric one.
			sb.AppendFormat("{0} per minute\n", formatLunarRate(predicted.GeoLDRate/minutesPerDay));
			sb.AppendFormat("{0:f0}% of total angular velocity\n", predicted.GeoLDRatePercent);

			// The Earth rotation angle line is left out in Horizons mode; GAST, obliquity and
			// nutation are always printed.
			if (!predicted.HorizonsMode)
				sb.AppendFormat("\n{0} Earth rotation angle\n", formatHourAngle(predicted.Era));
			sb.AppendFormat("{0} Greenwich apparent sidereal time\n", formatSiderealTime(predicted.Gast));
			sb.AppendFormat("{0} mean obliquity\n", formatObliquity(predicted.MeanObliquity));
			sb.AppendFormat("{0} nutation in lon and obl\n", 
				formatNutationAngles(predicted.NutationInLongitude, predicted.NutationInObliquity));
	}

		private void appendIllumination(StringBuilder sb, LunarPrediction predicted, 
			bool moonIsPlanet, bool targetIsPlanet )
		{
			sb.AppendLine("\nillumination conditions:");
			// Prints in fixed one-decimal degrees whatever _format is; Sun-relative lines for a
			// body appear only when its selection dialog reports IsPlanetOrMoon.
			sb.AppendFormat("{0:f1}° {1:f1}° Sun unrefracted az, el\n", 
				Angle.RadiansToDegrees(predicted.SunTopoUnref.Az),
				Angle.RadiansToDegrees(predicted.SunTopoUnref.El));

			if (moonIsPlanet)
			{
				sb.AppendFormat("{0:f1}° {1} to Sun position angle (0 = zenith)\n",
					Angle.RadiansToDegrees(predicted.MoonToSunPA), predicted.Moon.Name);
				sb.AppendFormat("{0:f1}° {1} phase angle (0 = full, 180 = new)\n",
					Angle.RadiansToDegrees(predicted.MoonPhase), predicted.Moon.Name);
			}
			if (targetIsPlanet)
			{
				sb.AppendFormat("{0:f1}° {1} to Sun position angle\n",
					Angle.RadiansToDegrees(predicted.TargetToSunPA), predicted.Target.Name);
				sb.AppendFormat("{0:f1}° {1} phase angle\n",
					Angle.RadiansToDegrees(predicted.TargetPhase), predicted.Target.Name);
			}

			sb.AppendLine("\nposition angles:");

			sb.AppendFormat("{0:f1}° {1} to {2}\n", 
				Angle.RadiansToDegrees(predicted.MoonToTargetPA), predicted.Moon.Name, predicted.Target.Name);
			sb.AppendFormat("{0:f1}° {1} to {2}\n", 
				Angle.RadiansToDegrees(predicted.TargetToMoonPA), predicted.Target.Name, predicted.Moon.Name);

			// The heading is printed only if at least one body gets limb advice below.
			if (moonIsPlanet || targetIsPlanet)
				sb.AppendLine("\nrecommended limbs:");

			if (moonIsPlanet)
			{
				sb.AppendFormat("Use {0} {1} limb.\n", predicted.Moon.Name,
					predicted.UseMoonUpperLimb() ? "upper" : "lower");
				sb.AppendFormat("Use {0} {1} limb.\n", predicted.Moon.Name,
					predicted.UseMoonFarLimb() ? "far" : "near");
			}
					
			if (targetIsPlanet)
			{
				sb.AppendFormat("Use {0} {1} limb.\n", predicted.Target.Name,
					predicted.UseTargetUpperLimb() ? "upper" : "lower");
				sb.AppendFormat("Use {0} {1} limb.\n", predicted.Target.Name,
					predicted.UseTargetFarLimb() ? "far" : "near");
			}
		}

#endregion

#region GUI callbacks

		/// <summary>
		/// Runs the whole calculation and report. The order is required: precision and format
		/// first, because every formatter reads _format and the resolutions; then time, atmosphere
		/// and dip; then the observed angles, which are reduced by _dip; then the prediction, the
		/// optional solution and the output sections.
		/// </summary>
		void okButton_Click(object sender, EventArgs e)
		{
			//
			// set precision

			Program.Accuracy = Angle.DegreesToRadians(double.Parse(precisionBox.Text));

			// Checked before the unit scaling, so a zero or negative entry stops here with an
			// exception; non-numeric text already throws in double.Parse.
			if (Program.Accuracy <= 0) throw new Exception("Accuracy setting must exceed zero.");

			sexagesimalFormat format = (sexagesimalFormat) unitsComboBox.SelectedItem;
			switch (format.Format)
			{
				case angleFormat.D:
					_format = angleFormat.D;
					break;
				case angleFormat.DM:
					_format = angleFormat.DM;
					// Precision is in arc minutes here: an entry of .01 becomes 0.01/60 degree, in
					// radians.
					Program.Accuracy /= 60;
					break;
				case angleFormat.DMS:
					_format = angleFormat.DMS;
					Program.Accuracy /= 3600;
					break;
			}

			// angle resolution is as set by 'Program.Accuracy'

			_angleResolution = 1/Angle.RadiansToDegrees(Program.Accuracy);
			// Example for .01 in DM: accuracy = 0.01/60 degree = 2.909e-6 rad, _angleResolution =
			// 1/(1/6000) = 6000 and _timeResolution = 90000.
			_timeResolution = 15*_angleResolution;

			// For 2.909e-6 rad, -log10 gives 5.54; adding 0.9 and truncating gives 6 decimals for
			// unit vectors and 5 for lengths. For a coarse setting such as 100 degrees, the raw
			// values 0 and -1 are raised to the minimums 1 and 0.
			_unitVectorResolution = (int) (-Math.Log10(Program.Accuracy) + 0.9);
			_modulusResolution = _unitVectorResolution - 1;
			if (_unitVectorResolution < 1) _unitVectorResolution = 1;
			if (_modulusResolution < 0) _modulusResolution = 0;

			//
			// retrieve solved DateTime

			ObsTime time = _timeDialog.GetTime(_timeResolution);

			//
			// retrieve atmosphere from topocenter dialog

			HirosePS.SofaJpl.Atmosphere atmosphere = _topocenterDialog.Atmosphere;

			//
			// determine whether a dip adjustment is to be applied

			if (dipCheckBox.Checked)
				_dip = getDip(atmosphere);
			else
				_dip = 0;

			//
			// place time and observer information in the output string

			StringBuilder sb = new StringBuilder(stringBuilderLength);

			// The time and position sections are written before the observed angles are read. By
			// this point _dip has already been set, which getObservedAngles relies on.
			sb.AppendLine("time");
			appendTime(sb, time);

            sb.AppendLine("\nposition");
            appendTopocenter(sb, time, _topocenterDialog.Topocenter);

			appendAtmosphere(sb, atmosphere);


			//
            // retrieve observed angles
            
            LunarAngles observedAngles = getObservedAngles();

			// Validation applies only when solving for time: with no lunar distance exactly one
			// altitude is required, and with a distance either both altitudes or neither. The XOR
			// is true when exactly one altitude is missing.
			if (solveTimeBox.Checked)
			{
				// logic check
				if (observedAngles.NoDistObs)
				{
					if (!(observedAngles.NoMoonAltObs ^ observedAngles.NoTargetAltObs))	// both set or both missing
						{
							MessageBox.Show("If lunar distance is blank, solution requires exactly one altitude.",
								"Error");
							// Returning here drops the partly built report; no output window
							// opens.
							return;
						}
				}
				else
				{
					if (observedAngles.NoMoonAltObs ^ observedAngles.NoTargetAltObs)
						{
							MessageBox.Show("If lunar distance is entered, a single altitude in not legal.",
								"Error");
							return;
						}
				}
			}

			// moon

			
            Body moon = _bodySelectDialog1.GetBody();
			// Eclipse corrections are offered only when body #1 is the Moon; otherwise the box is
			// cleared so the prediction receives false.
			bool moonIsMoon = _bodySelectDialog1.IsMoon;

			if (moonIsMoon)
			{
				solarEclipseCheck.Enabled = true;
			}
			else
			{
				solarEclipseCheck.Enabled = false;
				solarEclipseCheck.Checked = false;
			}

            // target

			Body target = _bodySelectDialog2.GetBody();

			//
			// predict

            LunarPrediction predicted = new LunarPrediction(time, _topocenterDialog.Topocenter,
											moon, moonIsMoon, target, 
											Program.JplEphemeris, Program.Accuracy, atmosphere,
											_topocenterDialog.Xi, _topocenterDialog.Eta,
											_timeDialog.PoleX, _timeDialog.PoleY, solarEclipseCheck.Checked,
											moonCenterOfLightBox.Enabled && moonCenterOfLightBox.Checked,
											sunCenterOfLightBox.Enabled && sunCenterOfLightBox.Checked,
											horizonsBox.Checked);

			//
			// insert ephemeris flavor

			sb.AppendFormat("\nDE{0:f0} ephemeris\n", predicted.JplEphemeris.GetConstant("DENUM"));
			// The DE number comes from the ephemeris constant DENUM, printed without decimals,
			// followed by the name of the precession-nutation model.
			sb.AppendLine(predicted.PrecessionNutationModel);

			//
			// note central apparent place adjustments

			if (predicted.EclipseMode || predicted.MoonCenterOfLight || predicted.TargetCenterOfLight)
			{
				// This block is printed only if at least one apparent place adjustment is active.
				sb.AppendLine("\n\nAPPARENT PLACE ADJUSTMENTS");
				
				if (predicted.EclipseMode)
					sb.AppendFormat("{0} adjusted to center of figure\n", predicted.Moon.Name);

				if (predicted.MoonCenterOfLight)
					sb.AppendFormat("{0} adjusted to center of light\n", predicted.Moon.Name);

				if (predicted.TargetCenterOfLight)
					sb.AppendFormat("{0} adjusted to center of light\n", predicted.Target.Name);

				sb.AppendLine();
			}

			//
			// display altitudes

			appendAltitudes(sb, observedAngles, predicted);

			//
			// display lunar distance

			appendLunarDistance(sb, observedAngles, predicted);

			//
			// perform solution

			if (solveTimeBox.Checked)
			{
				// The solution's prediction replaces the original, so the illumination, geocentric
				// and topocentric sections below describe the solved time.
				LinearSolution solution = new LinearSolution(predicted, observedAngles);
				predicted = solution.Predicted;

				sb.AppendLine("\n--------------------");
				sb.AppendFormat("\nSolution, after {0} iterations.\n", solution.Iterations);

				//
				// display solved time

				sb.AppendLine("\ncorrected time");

				appendTime(sb, predicted.Time);

				// Crossing angle and corrected position are printed only when both altitudes were
				// observed, the case in which appendLopAngle has two position lines to cross.
				if (!observedAngles.NoMoonAltObs && !observedAngles.NoTargetAltObs)
				{
					sb.AppendLine();
					appendLopAngle(sb, solution);
					sb.AppendLine("\ncorrected position");
					appendTopocenter(sb, predicted.Time, predicted.Observer);
				}

				//
				// display altitudes

				appendAltitudes(sb, observedAngles, predicted);

				//
				// display lunar distance

				appendLunarDistance(sb, observedAngles, predicted);
			}

			//
			// display Sun azimuth and illumination

			appendIllumination(sb, predicted, _bodySelectDialog1.IsPlanetOrMoon,
				_bodySelectDialog2.IsPlanetOrMoon);
			
			//
			// display geocentric and barycentric data

			appendGeocentricData(sb, predicted);

			//
			// display topocentric data

			appendTopocentricVectors(sb, predicted);


			//
			// display

			OutputForm outputWindow = new OutputForm();

			// Each OK opens a new non-modal OutputForm, so earlier reports stay open alongside it.
			outputWindow.ShowString(sb.ToString());
			outputWindow.Show();
		}

		//
		// display angle symbols for degrees and acronyms for min and sec

		void unitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the label changes here; the precision value is rescaled when OK is pressed.
			sexagesimalFormat format = (sexagesimalFormat) unitsComboBox.SelectedItem;
			switch (format.Format)
			{
				case angleFormat.D:
					precisionUnitsLabel.Text = "deg";
					break;
				case angleFormat.DM:
					precisionUnitsLabel.Text = "min";
					break;
				case angleFormat.DMS:
					precisionUnitsLabel.Text = "sec";
					break;
				default:
					throw new Exception("selected format not supported");
			}
		}


		//
		// read body input parameter dialog

		private void body1Button_Click(object sender, EventArgs e)
		{
			// Accepting body #1 enables body #2. Center-of-light is turned off for bodies that are
			// not planets or moons, and turned on only if both moon limb combos already read
			// center; otherwise its state is left as it was.
			DialogResult selectDialogResult = _bodySelectDialog1.ShowDialog();
			if (selectDialogResult == DialogResult.OK)
			{
				body1Group.Text = String.Format("{0} apparent altitude", _bodySelectDialog1.ToString());
				body2Button.Enabled = true;

				if (! _bodySelectDialog1.IsPlanetOrMoon)
				{
					moonCenterOfLightBox.Checked = false;
					moonCenterOfLightBox.Enabled = false;
				}
				else
				{
					if ((((altitudeLimb) moonAltLimbCombo.SelectedItem).Limb == LunarAngles.AltLimb.Center) &&
						(((distanceLimb) moonDistLimbCombo.SelectedItem).Limb == LunarAngles.DistLimb.Center))
							moonCenterOfLightBox.Enabled = true;
				}
			}
		}

		//
		// read body input parameter dialog

		private void body2Button_Click(object sender, EventArgs e)
		{
			// Same rules as body #1 for the second body's center-of-light box, checked in the
			// opposite order with the same result; Topocenter becomes available.
			DialogResult selectDialogResult = _bodySelectDialog2.ShowDialog();
			if (selectDialogResult == DialogResult.OK)
			{
				body2Group.Text = String.Format("{0} apparent altitude", _bodySelectDialog2.ToString());
				topocenterButton.Enabled = true;

				if ((((distanceLimb) sunDistLimbCombo.SelectedItem).Limb == LunarAngles.DistLimb.Center) &&
					(((altitudeLimb) sunAltLimbCombo.SelectedItem).Limb == LunarAngles.AltLimb.Center) &&
					(_bodySelectDialog2.IsPlanetOrMoon))
					sunCenterOfLightBox.Enabled = true;

				if (! _bodySelectDialog2.IsPlanetOrMoon)
				{
					sunCenterOfLightBox.Checked = false;
					sunCenterOfLightBox.Enabled = false;
				}
			}
		}

		//
		// read topocenter dialog

		private void positionButton_Click(object sender, EventArgs e)
		{
			// Only an OK result forwards the topocenter to the time dialog and enables Time;
			// Cancel leaves the chain where it was.
			DialogResult topocenterResult = _topocenterDialog.ShowDialog();

			if (topocenterResult == DialogResult.OK)
			{
				// pass topocenter information to 'time' dialog
				
				_timeDialog.ReceiveTopocenter(_topocenterDialog.Topocenter);
				timeButton.Enabled = true;
			}
		}

		//
		// read time dialog

		void timeButton_Click(object sender, EventArgs e)
		{
			// OK becomes available once a time has been accepted; Time stays enabled so the time
			// can be changed later.
			DialogResult timeResult = _timeDialog.ShowDialog();
			
			if (timeResult == DialogResult.OK)
			{
				timeButton.Enabled = true;
				okButton.Enabled = true;
			}
		}

		//
		// turn limb combo boxes on/off with user's choices

		private void moonLimb_Change(object sender, System.EventArgs e)
		{
			// Guard needed during construction: selecting the altitude limb fires this before the
			// distance combo has a selection. The test compares display labels, so alt "center"
			// with dist "center" for a planet or moon enables the box, and any other combination
			// clears and disables it.
			if ((moonAltLimbCombo.SelectedItem == null) || (moonDistLimbCombo.SelectedItem == null)) return;

			string alt = moonAltLimbCombo.SelectedItem.ToString();
			string dist = moonDistLimbCombo.SelectedItem.ToString();

    		if (alt.Equals("center") && dist.Equals("center") && _bodySelectDialog1.IsPlanetOrMoon)
				moonCenterOfLightBox.Enabled = true;
			else
			{
				moonCenterOfLightBox.Checked = false;
				moonCenterOfLightBox.Enabled = false;
			}
		}

		//
		// turn limb combo boxes on/off with user's choices

		private void sunLimb_Change(object sender, EventArgs e)
		{
			// Same rule as moonLimb_Change, for the second body's combos and dialog.
			if ((sunAltLimbCombo.SelectedItem == null) || (sunDistLimbCombo.SelectedItem == null)) return;

			string alt = sunAltLimbCombo.SelectedItem.ToString();
			string dist = sunDistLimbCombo.SelectedItem.ToString();

    		if (alt.Equals("center") && dist.Equals("center") && _bodySelectDialog2.IsPlanetOrMoon)
				sunCenterOfLightBox.Enabled = true;
			else
				{
					sunCenterOfLightBox.Checked = false;
					sunCenterOfLightBox.Enabled = false;
				}
		}

#endregion

		//
		// estimate dip due to finite horizon

		private double getDip(HirosePS.SofaJpl.Atmosphere atm)
		{
			// Dip from observer height plus a refraction term. The station temperature is carried
			// to height zero with the lapse rate, a second atmosphere is built there, and the
			// difference in refractive index is added to h/R. For h = 10 m and no index
			// difference, sqrt(2*10/6.371e6) = 1.77e-3 rad, about 6.1′. A negative sum gives NaN
			// from Math.Sqrt.
			float virtualTemp = atm.StationTemperature - atm.StationHeight * temperatureLapseRate;

			// Same altimeter setting and humidity, at height 0, so only height and temperature
			// differ between the two atmospheres.
			HirosePS.SofaJpl.Atmosphere virtualAtm = new HirosePS.SofaJpl.Atmosphere(0,virtualTemp,atm.AltimeterSetting,atm.Humidity,atm.HumidityIsRelative);

			double diffIndexRefractionWithHeight = atm.IndexOfRefraction() - virtualAtm.IndexOfRefraction();
			
			// The geometric term uses ObserverHeight, while the temperature reduction above uses
			// StationHeight.
			return Math.Sqrt(2*(diffIndexRefractionWithHeight + atm.ObserverHeight/meanEarthRadius));
		}

#region display formatting
		//
		// display Greenwich apparent sidereal time in current format with condition checking

		private string formatSiderealTime(double gast)
		{
			// Picks a format string for _format and builds the value in hours with _timeResolution
			// and 24 for DMS, or in degrees with _angleResolution and 360 otherwise; Sexagesimal
			// interprets the format codes.
			string formatString;

			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:3c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:3b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:2ahms}";
					break;
				default:
					throw new Exception("Requested format not supported.");
			}

			Sexagesimal sex;
		
			if (_format == angleFormat.DMS)
				sex = new Sexagesimal(Angle.RadiansToHours(gast), _timeResolution, 24);
			else
				sex = new Sexagesimal(Angle.RadiansToDegrees(gast), _angleResolution, 360);

			return String.Format(formatString, sex);
		}

		//
		// display format with checking

		private string formatHourAngle(double angle)
		{
			// Always in degrees, even for DMS, unlike formatSiderealTime; 360 is passed as the
			// cycle.
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:3c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:3b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:3a°'\"}";
					break;
				default:
					throw new Exception("requested format not supported");
			}

			Sexagesimal sex = new Sexagesimal(Angle.RadiansToDegrees(angle), _angleResolution, 360);

			return String.Format(formatString, sex);
		}

		/// <summary>
		/// Plain degrees with no cycle argument; also used for the crossing angle.
		/// </summary>
		private string formatObliquity(double obliquity)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:a°'\"}";
					break;
				default:
					throw new Exception("requested format not supported");
			}

			double degAngle = Angle.RadiansToDegrees(obliquity);
			Sexagesimal sex = new Sexagesimal(degAngle, _angleResolution);

			return String.Format(formatString, sex);			
		}

		/// <summary>
		/// Shared by refraction and dip through the two wrappers below; there is no cycle argument
		/// and the format strings carry no sign flag.
		/// </summary>
		private string formatSemidiameter(double sd)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:e°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:d°'\"}";
					break;
				default:
					throw new Exception("requested format not supported");
			}
			sd = Angle.RadiansToDegrees(sd);
			Sexagesimal sex = new Sexagesimal(sd, _angleResolution);

			return String.Format(formatString, sex);
		}


		private string formatRefraction(double refraction) { return formatSemidiameter(refraction); }
		private string formatDip(double dip) { return formatSemidiameter(dip); }

		/// <summary>
		/// Degrees with a 360 cycle; lunar distances are formatted through this as well.
		/// </summary>
		private string formatAzimuth(double az)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:3c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:3b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:3a°'\"}";
					break;
				default:
					throw new Exception("requested format not supported");
			}

			Sexagesimal sex = new Sexagesimal(Angle.RadiansToDegrees(az), _angleResolution, 360);

			return String.Format(formatString, sex);
		}

		//
		// display elevation

		private string formatElevation(double el)
		{
			// Signed-width format for altitudes, with no cycle argument, so negative altitudes
			// keep their sign.
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0: 2c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0: 2b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0: 2a°'\"}";
					break;
				default:
					throw new Exception("Requested angle format not supported.");
			}

			Sexagesimal sex = new Sexagesimal(Angle.RadiansToDegrees(el), _angleResolution);

			return String.Format(formatString, sex);
		}

		//
		// display lunar distance

		private string formatLunarDistance(double distance) { return formatAzimuth(distance); }

		/// <summary>
		/// Signed format for residuals, such as observed minus computed.
		/// </summary>
		private string formatLunarDifference(double difference)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:+c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:+e°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:+f°'\"}";
					break;
				default:
					throw new Exception("Requested format not supported.");
			}

			double dif = Angle.RadiansToDegrees(difference);
			Sexagesimal sex = new Sexagesimal(dif, _angleResolution);

			return String.Format(formatString, sex);
		}

		/// <summary>
		/// Uses ten times the angle resolution, so rates are shown with a finer step than the
		/// angles themselves.
		/// </summary>
		private string formatLunarRate(double rate)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:+c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:+e°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:+f°'\"}";
					break;
				default:
					throw new Exception("Requested format not supported.");
			}

			double dif = Angle.RadiansToDegrees(rate);
			Sexagesimal sex = new Sexagesimal(dif, 10*_angleResolution);

			return String.Format(formatString, sex);
		}

		/// <summary>
		/// Formats two small signed angles with the same resolution; polar motion and deflection of
		/// the vertical reuse it.
		/// </summary>
		private string formatNutationAngles(double dPsi, double dEps)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:+c°'\"} {1:+c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:+e°'\"} {1:+e°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:+f°'\"} {1:+f°'\"}";
					break;
				default:
					throw new Exception("Requested format not supported.");
			}

			double dif = Angle.RadiansToDegrees(dPsi);
			double difeps = Angle.RadiansToDegrees(dEps);
			Sexagesimal sex = new Sexagesimal(dif, _angleResolution);
			Sexagesimal sexeps = new Sexagesimal(difeps, _angleResolution);

			return String.Format(formatString, sex, sexeps);
		}

		// arbitrary angles

		private string formatPolarMotion(double poleX, double poleY)
		{
			return formatNutationAngles(poleX, poleY);
		}
		private string formatDeflectionOfVertical(double xi, double eta)
		{
			return formatNutationAngles(xi, eta);
		}


		//
		// unit vectors and moduli for PV vectors

		private string formatVector(Vector v)
		{
			// separate resolution just for unit vectors

			string formatString = "{0:f" + _unitVectorResolution + "} {1:f" + _unitVectorResolution + "} {2:f" + _unitVectorResolution + "}";

			// With _unitVectorResolution 6 the format is "{0:f6} {1:f6} {2:f6}"; only the unit
			// vector is printed, and its length goes through formatModulus.
			Vector U = v.Unit();

			return String.Format(formatString, U.X, U.Y, U.Z);
		}

		//
		// here's the general format

		private string formatVector(Vector vec, string label)
		{
			// unit vectors

			StringBuilder sb = new StringBuilder();
			// Unit vector followed by a label on the same line, with no newline.
			sb.AppendFormat("{0} {1}", formatVector(vec), label);
			return sb.ToString();
		}

		private string formatVector(Vector vec, string vectorLabel, string modulusLabel)
		{
			StringBuilder sb = new StringBuilder();
			// Two lines: the unit vector with its label, then the length with its label.
			sb.AppendFormat("{0} {1}\n{2} {3}\n", formatVector(vec), vectorLabel,
				formatModulus(vec), modulusLabel);
			return sb.ToString();
		}

		//
		// modulus

		private string formatModulus(Vector vec)
		{
			// e-format with _modulusResolution digits: 384400 with 5 digits prints as
			// 3.84400e+005.
			string formatString = "{0:e" + _modulusResolution + "}";

			return String.Format(formatString, vec.Modulus());
		}

		//
		// equinox ra & dec & cirs ra

		private string formatRaDec(Spherical sph)
		{
			// For DMS, RA is converted to hours with _timeResolution and a 24 cycle; otherwise it
			// stays in degrees with a 360 cycle. Dec is always signed degrees.
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:3c°'\"} {1:+2c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:3b°'\"} {1:+2b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:2ahms} {1:+2a°'\"}";
					break;
				default:
					throw new Exception("Requested angle format not supported.");
			}

			Sexagesimal sex1;
		
			if (_format == angleFormat.DMS)
				sex1 = new Sexagesimal(Angle.RadiansToHours(sph.RA), _timeResolution, 24);
			else
				sex1 = new Sexagesimal(Angle.RadiansToDegrees(sph.RA), _angleResolution, 360);
		
			Sexagesimal sex2 = new Sexagesimal(Angle.RadiansToDegrees(sph.Dec), _angleResolution);

			return String.Format(formatString, sex1, sex2);
		}

		//
		// For unit vectors; SOFA pv2s loses the radius vector

		private string formatRaDec(Vector vec) { return formatRaDec(new Spherical(vec)); }


		//
		// geodetic coordinates

		private string formatGeodetic(double lon, double lat)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:3c°'\"} {1:+2c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:3b°'\"} {1:+2b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:3a°'\"} {1:+2a°'\"}";
					break;
				default:
					throw new Exception("Requested angle format not supported.");
			}

			Sexagesimal sex1 = new Sexagesimal(Angle.RadiansToDegrees(lon), _angleResolution, 360);
			Sexagesimal sex2 = new Sexagesimal(Angle.RadiansToDegrees(lat), _angleResolution);

			return String.Format(formatString, sex1, sex2);
		}

		private string formatGeodetic(Vector vec)
		{
			// The ITRS form passes sph.LonEastWest as the longitude, while formatEcliptical passes
			// sph.LonEast.
			Spherical sph = new Spherical(vec);

			return formatGeodetic(sph.LonEastWest, sph.Lat);
		}

		//
		// ecliptical coordinates

		private string formatEcliptical(Vector vec)
		{
			// Ecliptic coordinates reuse the geodetic layout: a longitude with a 360 cycle and a
			// signed latitude.
			Spherical sph = new Spherical(vec);

			return formatGeodetic(sph.LonEast, sph.Lat);
		}


		//
		// horizon coordinates

		private string formatAzEl(Vector vec)
		{
			string formatString;
			switch (_format)
			{
				case angleFormat.D:
					formatString = "{0:3c°'\"} {1:+2c°'\"}";
					break;
				case angleFormat.DM:
					formatString = "{0:3b°'\"} {1:+2b°'\"}";
					break;
				case angleFormat.DMS:
					formatString = "{0:3a°'\"} {1:+2a°'\"}";
					break;
				default:
					throw new Exception("Requested angle format not supported.");
			}

			// Azimuth with a 360 cycle and a signed elevation, in the same layout as the geodetic
			// pair.
			Spherical sph = new Spherical(vec);

			Sexagesimal sex1 = new Sexagesimal(Angle.RadiansToDegrees(sph.Az), _angleResolution, 360);
			Sexagesimal sex2 = new Sexagesimal(Angle.RadiansToDegrees(sph.El), _angleResolution);

			return String.Format(formatString, sex1, sex2);
		}


		//
		// For PV vectors

		private string formatPVVector(PVVector pv)
		{
			// Four lines per state: position direction, distance in km, velocity direction and
			// speed in km/day, the last two from the velocity vector's unit vector and length.
			string formatString = "{0}" + " position unit vector\n" +
				"{1}" + " distance (km)\n" +
				"{2}" + " velocity unit vector\n" +
				"{3}" + " velocity (km/day)\n";

			return String.Format(formatString,
				formatVector(pv.Position), formatModulus(pv.Position), formatVector(pv.Velocity), formatModulus(pv.Velocity));
		}

#endregion

		//
		// Form1 persistency

		void Form1_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Each dialog first writes its state into _settings; the object is then written to the
			// same path it was loaded from in the constructor.
			_bodySelectDialog1.Save(_settings);
			_topocenterDialog.Save(_settings);
			_timeDialog.Save(_settings);
			
			_settings.Save(_settingsPath);
		}

		void Form1_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

#endregion
	}
}
