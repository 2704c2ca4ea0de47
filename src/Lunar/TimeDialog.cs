/*
 * Collects an observation time in a modal Windows Forms dialog and turns it into an ObsTime for
 * the caller. The user enters the time in one of three ways: calendar fields (Gregorian or
 * Julian), a JD number, or a Besselian or Julian epoch. The user also picks a time scale, and the
 * CheckedChanged handlers enable only the controls that this combination can use. OK parses polar
 * motion, sets _ok and snapshots every control value; Cancel restores the last snapshot, so edits
 * made since then are dropped. GetTime throws until OK has been clicked, then reads the controls
 * as they are at that moment; ReceiveTopocenter supplies the observer that LAT and LMT need, and
 * Save and Restore carry the leap-second file location between sessions.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using HirosePS.SofaJpl;

namespace Lunar
{
	internal class TimeDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Converts seconds typed by the user into the day units that Duration is built from here,
		/// e.g. 69.184 s / 86400 ≈ 0.000800741 day.
		/// </summary>
		const double _secPerDay = 86400.0;
		/// <summary>
		/// Converts the polar motion arcseconds to degrees in okButton_Click before the radian
		/// conversion.
		/// </summary>
		const double _secPerDeg = 3600.0;
		const double _secPerHour = 3600.0;

		/// <summary>
		/// Set only after Utc.LoadTableFromFile succeeds; it decides whether the UTC scale button
		/// may be enabled when a calendar input is selected.
		/// </summary>
		private bool _utcFileValid;
		/// <summary>
		/// One instance lives as long as the dialog, so FileName and InitialDirectory survive
		/// between clicks and are what Save writes out.
		/// </summary>
		private OpenFileDialog _utcFileDialog = new OpenFileDialog();

		// Controls
		private System.Windows.Forms.RadioButton jButton;
		private System.Windows.Forms.RadioButton bButton;
		private System.Windows.Forms.RadioButton gregorianButton;
		private System.Windows.Forms.RadioButton julianButton;
		private System.Windows.Forms.TextBox yearBox;
		private System.Windows.Forms.TextBox monthBox;
		private System.Windows.Forms.TextBox dayBox;
		private System.Windows.Forms.TextBox hourBox;
		private System.Windows.Forms.TextBox minuteBox;
		private System.Windows.Forms.TextBox secondBox;
		private System.Windows.Forms.CheckBox bcCheckBox;
		private System.Windows.Forms.RadioButton jdButton;
		private System.Windows.Forms.TextBox jdBox;
		private System.Windows.Forms.GroupBox timeScaleGroup;
		private System.Windows.Forms.TextBox deltaUTBox;
		private System.Windows.Forms.Label deltaUTLabel;
		private System.Windows.Forms.Button utcFileButton;
		private System.Windows.Forms.RadioButton utcButton;
		private System.Windows.Forms.TextBox deltaTBox;
		private System.Windows.Forms.RadioButton ut1Button;
		private System.Windows.Forms.RadioButton ttButton;
		private System.Windows.Forms.RadioButton latButton;
		private System.Windows.Forms.RadioButton gatButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancButton;
		private System.Windows.Forms.GroupBox dateTimeGroup;
		private System.Windows.Forms.CheckBox autoDeltaTCheckBox;
		private System.Windows.Forms.Label deltaTLabel;
		private System.Windows.Forms.TextBox poleYBox;
		private System.Windows.Forms.Label poleYLabel;
		private System.Windows.Forms.TextBox poleXBox;
		private System.Windows.Forms.Label poleXLabel;
		private System.Windows.Forms.RadioButton lmtButton;
		private System.Windows.Forms.TextBox bBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox jBox;
		private System.Windows.Forms.TextBox utcStatusBox;
		private Label deltaUtUnit;

		// Saved state
		private bool _ok;
		/// <summary>
		/// Each underscore field mirrors the control of the same name; saveControls writes them and
		/// restoreControls copies them back.
		/// </summary>
		private bool _gregorianButton;
		private bool _julianButton;
		private bool _bButton;
		private string _bBox;
		private bool _jButton;
		private string _jBox;
		private bool _jdButton;
		private string _jdBox;
		private bool _utcButton;
		private bool _ut1Button;
		private bool _ttButton;
		private bool _gatButton;
		private bool _latButton;
		private bool _lmtButton;
		private bool _bcCheckBox;
		private string _yearBox;
		private string _monthBox;
		private string _dayBox;
		private string _hourBox;
		private string _minuteBox;
		private string _secondBox;
		private string _deltaUTBox;
		private string _deltaTBox;
		private bool _autoDeltaTCheck;
		private string _poleXBox;
		private string _poleYBox;

		/// <summary>
		/// Null until ReceiveTopocenter is called; it is passed to every ObsTime built, and LAT and
		/// LMT stay disabled while it is null.
		/// </summary>
		ObsLatLon _obs;
		/// <summary>
		/// Radians, set only in okButton_Click; zero until OK is first clicked.
		/// </summary>
		double _poleX;
		double _poleY;

		private System.ComponentModel.IContainer components;

		//
		// Constructor
		//

		public TimeDialog()
		{
			// Required by Windows Form Designer.
			InitializeComponent();

			// Set controls.
			this.gregorianButton.Checked = true;

			// The current UTC instant prefills the calendar fields, and the JD box shows the same
			// instant so that switching input forms starts from one moment.
			DateTime time0 = System.DateTime.UtcNow;
			yearBox.Text = time0.Year.ToString();
			monthBox.Text = time0.Month.ToString();
			dayBox.Text = time0.Day.ToString();
			hourBox.Text = time0.Hour.ToString();
			minuteBox.Text = time0.Minute.ToString();
			secondBox.Text = time0.Second.ToString();
			
			JulianDate time0jd = new JulianDate(time0.Year, time0.Month, time0.Day, 
				time0.Hour, time0.Minute, time0.Second);
			// Six decimals of a day resolve to about 0.0864 s.
			jdBox.Text = String.Format("{0:f6}", time0jd.ToDouble());
			// The Gregorian input is checked, so the other input boxes start disabled to match
			// what gregorianButton_CheckedChanged would set.
			this.jdBox.Enabled = false;

			this.bBox.Text = "1950.0";
			this.bBox.Enabled = false;
			this.jBox.Text = "2000.0";
			this.jBox.Enabled = false;

			// UT1 is the default scale; LAT and LMT stay off until an observer arrives through
			// ReceiveTopocenter.
			this.ut1Button.Checked = true;
			this.lmtButton.Enabled = false;
			this.latButton.Enabled = false;

			this.deltaUTBox.Text = "0.0000";
			this._utcFileDialog.InitialDirectory = 
				Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			this._utcFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			this._utcFileDialog.RestoreDirectory = true;
			this._utcFileDialog.Title = "Leap Second Table";
			this.utcStatusBox.Enabled = false;
			this.utcStatusBox.Text = "no file";

			this.deltaTBox.Text = "0.0000";
			// Changing this from unchecked to checked fires autoDeltaTCheckBox_CheckedChanged,
			// which disables deltaTBox.
			this.autoDeltaTCheckBox.Checked = true;

			this.poleXBox.Text = "0.0";
			this.poleYBox.Text = "0.0";

			// Save controls for possible cancel.
			saveControls();
		}


		#region Saved state, calls from Lunar

		//
		// Properties
		//

		public bool OK { get { return _ok; } }
		public double PoleX { get { return _poleX; } }
		public double PoleY { get { return _poleY; } }

		//
		// Functions
		//

		public void ReceiveTopocenter(ObsLatLon topocenter)
		{
			// The observer is stored whatever input form is selected; LAT and LMT are enabled now
			// only for calendar input, otherwise gregorianButton_CheckedChanged enables them once
			// a calendar button is checked.
			_obs = topocenter;

			if (this.gregorianButton.Checked || this.julianButton.Checked)
			{
				this.latButton.Enabled = true;
				this.lmtButton.Enabled = true;
			}
		}


		// Saving control values.
		private void saveControls()
		{
			// Captures every input and scale control plus the text boxes that GetTime parses.
			_gregorianButton = gregorianButton.Checked;
			_julianButton = julianButton.Checked;
			_bcCheckBox = bcCheckBox.Checked;
			_yearBox = yearBox.Text;
			_monthBox = monthBox.Text;
			_dayBox = dayBox.Text;
			_hourBox = hourBox.Text;
			_minuteBox = minuteBox.Text;
			_secondBox = secondBox.Text;
			_jdButton = jdButton.Checked;
			_jdBox = jdBox.Text;
			_bButton = bButton.Checked;
			_bBox = bBox.Text;
			_jButton = jButton.Checked;
			_jBox = jBox.Text;

			_utcButton = utcButton.Checked;
			_ut1Button = ut1Button.Checked;
			_ttButton = ttButton.Checked;
			_gatButton = gatButton.Checked;
			_latButton = latButton.Checked;
			_lmtButton = lmtButton.Checked;

			_deltaUTBox = deltaUTBox.Text;
			_deltaTBox = deltaTBox.Text;
			_autoDeltaTCheck = autoDeltaTCheckBox.Checked;

			_poleXBox = poleXBox.Text;
			_poleYBox = poleYBox.Text;
		}


		// Restoring control values; done when Cancel is clicked.
		private void restoreControls()
		{
			// Assigning Checked on these radio buttons can fire their CheckedChanged handlers,
			// which reset the enabled state of dependent controls to match the restored choice.
			gregorianButton.Checked = _gregorianButton;
			julianButton.Checked = _julianButton;
			bcCheckBox.Checked = _bcCheckBox;
			yearBox.Text = _yearBox;
			monthBox.Text = _monthBox;
			dayBox.Text = _dayBox;
			hourBox.Text = _hourBox;
			minuteBox.Text = _minuteBox;
			secondBox.Text = _secondBox;
			jdButton.Checked = _jdButton;
			jdBox.Text = _jdBox;
			bButton.Checked = _bButton;
			bBox.Text = _bBox;
			jButton.Checked = _jButton;
			jBox.Text = _jBox;

			// Checking the saved scale unchecks the others; unchecking the current one first would
			// leave none checked, which timeScaleButton_CheckedChanged refuses.
			if (_utcButton) utcButton.Checked = true;
			if (_ut1Button) ut1Button.Checked = true;
			if (_ttButton) ttButton.Checked = true;
			if (_gatButton) gatButton.Checked = true;
			if (_latButton) latButton.Checked = true;
			if (_lmtButton) lmtButton.Checked = true;

			// The text boxes are restored after the scale buttons, so handler side effects cannot
			// overwrite them.
			deltaUTBox.Text = _deltaUTBox;
			deltaTBox.Text = _deltaTBox;
			autoDeltaTCheckBox.Checked = _autoDeltaTCheck;

			poleXBox.Text = _poleXBox;
			poleYBox.Text = _poleYBox;
		}


		// Get listed time with the specified time resolution (days). 

		public ObsTime GetTime(double timeResolution)
		{
			// _ok stays false until okButton_Click succeeds once, and Cancel does not clear it
			// afterwards.
			if (!_ok)
			{
				throw new Exception("User has not clicked OK it time dialog.");
			}

			// Epoch input ignores the time-scale buttons; the result is always on TT with no
			// UT1-UTC value.
			if (this.bButton.Checked || this.jButton.Checked)
			{
				// The observation time is in terms of Besselian or Julian years.

				JulianDate tdb;
				if (bButton.Checked)
				{
					// double.Parse follows the current culture, so the epoch must use the local
					// decimal separator.
					tdb = JulianDate.FromBesselianEpoch(double.Parse(bBox.Text));
				}
				else
				{
					tdb = JulianDate.FromJulianEpoch(double.Parse(jBox.Text));
				}

				// The epoch's date is both the base time and the argument that getDeltaT uses.
				TimeFields baseField = new TimeFields(tdb, timeResolution);

				return new ObsTime(ObsTime.TimeScale.TT, baseField, getDeltaT(tdb),
					null, _obs, Program.JplEphemeris);
			}

			// Set time scale. 

			ObsTime.TimeScale timeScale;
			// The first checked button in this order wins; the branches test every scale button
			// that GetTime maps, and the else branch throws if none of them is checked.
			if (this.utcButton.Checked)
			{
				timeScale = ObsTime.TimeScale.UTC;
			}
			else if (this.ut1Button.Checked)
			{
				timeScale = ObsTime.TimeScale.UT1;
			}
			else if (this.ttButton.Checked) 
			{
				timeScale = ObsTime.TimeScale.TT;
			}
			else if (this.gatButton.Checked)
			{
				timeScale = ObsTime.TimeScale.GAT;
			}
			else if (this.latButton.Checked)
			{
				timeScale = ObsTime.TimeScale.LAT;
			}
			else if (this.lmtButton.Checked)
			{
				timeScale = ObsTime.TimeScale.LMT;
			}
			else
			{
				throw new Exception("No time scale button checked.");
			}

			// If JD button is checked, get JD.  

			TimeFields baseFields;
			// The JD is split at the culture's decimal separator so the whole and fractional days
			// are parsed into separate doubles. For example, "2451545.25" gives jd = 2451545 and
			// jdfrac parsed from ".25" = 0.25. The text ".5" gives jd 0 and jdfrac 0.5, and text
			// with no separator gives jdfrac 0.
			if (jdButton.Checked)
			{
				int decPoint = 
					jdBox.Text.IndexOf(
						System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

				double jd, jdfrac;
				if (decPoint == -1)
				{
					jd = double.Parse(jdBox.Text);
					jdfrac = 0.0;
				}
				else if (decPoint == 0)
				{
					jd = 0.0;
					jdfrac = double.Parse(jdBox.Text);
				}
				else
				{
					jd = double.Parse(jdBox.Text.Substring(0, decPoint));
					// The substring keeps the separator, so it parses as a pure fraction.
					jdfrac = double.Parse(jdBox.Text.Substring(decPoint));
				}
				baseFields = 
					new TimeFields(new JulianDate(jd, jdfrac), timeResolution);
			}
			else
			{
				// With BC checked, a positive year is shifted to astronomical numbering: 1 BC
				// becomes 0 and 44 BC becomes -43. A year of zero or less is used as typed.
				int year = int.Parse(yearBox.Text);
				if (year > 0 && bcCheckBox.Checked)
					year = -(year - 1);
				// The final argument passes whether the Julian calendar button is checked, so the
				// calendar choice reaches TimeFields.
				baseFields = new TimeFields(year, int.Parse(monthBox.Text), int.Parse(dayBox.Text),
					int.Parse(hourBox.Text), int.Parse(minuteBox.Text), 
					double.Parse(secondBox.Text), timeResolution, julianButton.Checked);
			}

			// Get Delta UT and Delta T. 

			return new ObsTime(timeScale, baseFields, getDeltaT(baseFields.ToJulianDate()),
				new Duration(double.Parse(deltaUTBox.Text) / _secPerDay), 
				_obs, Program.JplEphemeris);
		}


		// Get Delta T as a duration in days. 

		private Duration getDeltaT(JulianDate ut1)
		{
			Duration deltaT;

			// The automatic value is written back to deltaTBox with three decimals so the user
			// sees what was used. That text is not in the saved snapshot until the next OK.
			if (autoDeltaTCheckBox.Checked)
			{
				deltaT = DeltaT.GetDeltaT(ut1);
				deltaTBox.Text = String.Format("{0:f3}", deltaT.ToSeconds());
			}
			else
				deltaT = new Duration(double.Parse(deltaTBox.Text) / _secPerDay);

			return deltaT;
		}


		#endregion

		#region Event handlers

		//
		// Event handlers
		//

		private void gregorianButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Gregorian and Julian share this handler, which fires on both check and uncheck; only
			// the state with a calendar button checked is acted on.
			if (gregorianButton.Checked || julianButton.Checked)
			{
				this.dateTimeGroup.Enabled = true;

				this.jdBox.Enabled = false;
				this.bBox.Enabled = false;
				this.jBox.Enabled = false;

				this.timeScaleGroup.Enabled = true;
				// UTC needs a loaded leap-second table; LAT and LMT need an observer.
				this.utcButton.Enabled = this._utcFileValid;
				this.gatButton.Enabled = true;
				this.latButton.Enabled = (this._obs != null);
				this.lmtButton.Enabled = (this._obs != null);

				// UT1-UTC and the table status apply only to UTC input; every other scale uses
				// Delta T instead.
				if (this.utcButton.Checked)
				{
					this.deltaUTLabel.Enabled = true;
					this.deltaUTBox.Enabled = true;
					this.utcStatusBox.Enabled = true;

					this.deltaTLabel.Enabled = false;
					this.deltaTBox.Enabled = false;
					this.autoDeltaTCheckBox.Enabled = false;
				}
				else
				{
					this.deltaUTLabel.Enabled = false;
					this.deltaUTBox.Enabled = false;
					this.utcStatusBox.Enabled = false;

					this.deltaTLabel.Enabled = true;
					this.deltaTBox.Enabled = true;
					this.autoDeltaTCheckBox.Enabled = true;
				}
			}
		}

		private void stdEpochButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// B and J share this handler; the scale group is disabled because GetTime always uses
			// TT for epochs.
			if (bButton.Checked || jButton.Checked)
			{
				this.dateTimeGroup.Enabled = false;

				this.jdBox.Enabled = false;
				this.bBox.Enabled = this.bButton.Checked;
				this.jBox.Enabled = this.jButton.Checked;

				this.timeScaleGroup.Enabled = false;
				this.deltaUTLabel.Enabled = false;
				this.deltaUTBox.Enabled = false;
				this.utcStatusBox.Enabled = false;

				this.deltaTLabel.Enabled = true;
				this.deltaTBox.Enabled = true;
				this.autoDeltaTCheckBox.Enabled = true;
			}
		}

		private void jdButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// For JD input only UT1 and TT remain selectable, since UTC, GAT, LAT and LMT are
			// disabled here.
			if (jdButton.Checked)
			{
				this.dateTimeGroup.Enabled = false;
				this.jdBox.Enabled = true;
				this.bBox.Enabled = false;
				this.jBox.Enabled = false;

				this.timeScaleGroup.Enabled = true;
				this.utcButton.Enabled = false;
				this.gatButton.Enabled = false;
				this.latButton.Enabled = false;
				this.lmtButton.Enabled = false;

				this.deltaUTLabel.Enabled = false;
				this.deltaUTBox.Enabled = false;
				this.utcStatusBox.Enabled = false;

				this.deltaTLabel.Enabled = true;
				this.deltaTBox.Enabled = true;
				this.autoDeltaTCheckBox.Enabled = true;
			}
		}

		/// <summary>
		/// Fires for the button being unchecked as well as the one being checked, so it may run
		/// twice per switch; each run acts on whichever scale is checked at that moment.
		/// </summary>
		private void timeScaleButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.utcButton.Checked)
			{
				// UTC allows only calendar input, so the JD and epoch buttons are disabled.
				this.jdButton.Enabled = false;
				this.bButton.Enabled = false;
				this.jButton.Enabled = false;

				this.deltaUTLabel.Enabled = true;
				this.deltaUTBox.Enabled = true;
				this.utcStatusBox.Enabled = true;

				this.deltaTLabel.Enabled = false;
				this.deltaTBox.Enabled = false;
				this.autoDeltaTCheckBox.Enabled = false;
			}
			else if (this.ut1Button.Checked)
			{
				// UT1 allows calendar or JD input; TT below also allows the epoch buttons.
				this.jdButton.Enabled = true;
				this.bButton.Enabled = false;
				this.jButton.Enabled = false;

				this.deltaUTLabel.Enabled = false;
				this.deltaUTBox.Enabled = false;
				this.utcStatusBox.Enabled = false;

				this.deltaTLabel.Enabled = true;
				// Delta T can be typed only when automatic Delta T is off.
				this.deltaTBox.Enabled = !this.autoDeltaTCheckBox.Checked;
				this.autoDeltaTCheckBox.Enabled = true;
			}
			else if (this.ttButton.Checked)
			{
				this.jdButton.Enabled = true;
				this.bButton.Enabled = true;
				this.jButton.Enabled = true;

				this.deltaUTLabel.Enabled = false;
				this.deltaUTBox.Enabled = false;
				this.utcStatusBox.Enabled = false;

				this.deltaTLabel.Enabled = true;
				this.deltaTBox.Enabled = !this.autoDeltaTCheckBox.Checked;
				this.autoDeltaTCheckBox.Enabled = true;
			}
			else if (this.gatButton.Checked)
			{
				this.jdButton.Enabled = false;
				this.bButton.Enabled = false;
				this.jButton.Enabled = false;

				this.deltaUTLabel.Enabled = false;
				this.deltaUTBox.Enabled = false;
				this.utcStatusBox.Enabled = false;

				this.deltaTLabel.Enabled = true;
				this.deltaTBox.Enabled = !this.autoDeltaTCheckBox.Checked;
				this.autoDeltaTCheckBox.Enabled = true;
			}
			else if (this.latButton.Checked || this.lmtButton.Checked)
			{
				this.jdButton.Enabled = false;
				this.bButton.Enabled = false;
				this.jButton.Enabled = false;

				this.deltaUTLabel.Enabled = false;
				this.deltaUTBox.Enabled = false;
				this.utcStatusBox.Enabled = false;

				this.deltaTLabel.Enabled = true;
				this.deltaTBox.Enabled = !this.autoDeltaTCheckBox.Checked;
				this.autoDeltaTCheckBox.Enabled = true;
			}
			else
			{
				// This is reached only if a new time scale button is wired to this handler without
				// a branch here.
				throw new Exception("Selected time scale button not implemented.");
			}
		}

		private void utcFileButton_Click(object sender, System.EventArgs e)
		{
			if (this._utcFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Any exception from the load or the file dialog's path lands in the catch.
					Utc.LoadTableFromFile(this._utcFileDialog.FileName);

					_utcFileValid = true;
					if (this.gregorianButton.Checked || this.julianButton.Checked)
						this.utcButton.Enabled = true;
					// The UTC button is enabled only if calendar input is selected; otherwise
					// gregorianButton_CheckedChanged enables it later from _utcFileValid.
					this.utcStatusBox.Text = "table OK";
				}

				catch
				{
					// _utcFileValid and the UTC button's enabled state are left as they were
					// before this attempt.
					this.utcStatusBox.Text = "no table";
					MessageBox.Show("Error opening or reading leap second file.",
						"Error", MessageBoxButtons.OK);
				}
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The saved state is refreshed here, so a later Cancel goes back to these values and
			// not to the ones from when the dialog was built. Parsing comes before the save, so
			// text that won't parse throws with _ok and the saved state unchanged.
			double poleX = double.Parse(this.poleXBox.Text);
			double poleY = double.Parse(this.poleYBox.Text);
			_ok = true;
			saveControls();

			// Get polar motion.

			this._poleX = Angle.DegreesToRadians(poleX / _secPerDeg);
			this._poleY = Angle.DegreesToRadians(poleY / _secPerDeg);

			// Setting DialogResult on a modal form closes it and returns OK to the ShowDialog
			// caller.
			DialogResult = DialogResult.OK;
		}

		private void cancButton_Click(object sender, System.EventArgs e)
		{
			// Restoring before closing means the dialog reopens showing the last accepted values.
			restoreControls();
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void autoDeltaTCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The box is editable exactly when automatic Delta T is off.
			if (this.autoDeltaTCheckBox.Checked)
				this.deltaTBox.Enabled = false;
			else
				this.deltaTBox.Enabled = true;
		}

		#endregion


		#region User settings state; calls from Lunar to Save or Restore user settings.

		//
		// Functions
		//

		public void Save(UserSettings settings)
		{
			// An empty FileName means no table was ever picked. The starting folder is saved then,
			// so the next session opens in the same place. A name restored from the settings has
			// no directory of its own, so it is taken with the restored InitialDirectory.
			if (this._utcFileDialog.FileName != String.Empty)
			{
				// Combining with InitialDirectory gives a full path even when FileName is a bare
				// name restored from settings.
				settings.UtcFileDir = Path.GetDirectoryName(
					Path.Combine(this._utcFileDialog.InitialDirectory, this._utcFileDialog.FileName));
				settings.UtcFileName = Path.GetFileName(this._utcFileDialog.FileName);
			}
			else
			{
				settings.UtcFileDir = this._utcFileDialog.InitialDirectory;
				settings.UtcFileName = String.Empty;
			}
		}


		public void Restore(UserSettings settings)
		{
			// When the settings are invalid, the defaults set in the constructor stand.
			if (settings.IsValid)
			{
				this._utcFileDialog.InitialDirectory = settings.UtcFileDir;
				this._utcFileDialog.FileName = settings.UtcFileName;
			}
		}

		#endregion

		#region Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here, and only on an explicit
			// Dispose call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bButton = new System.Windows.Forms.RadioButton();
			this.jButton = new System.Windows.Forms.RadioButton();
			this.gregorianButton = new System.Windows.Forms.RadioButton();
			this.julianButton = new System.Windows.Forms.RadioButton();
			this.yearBox = new System.Windows.Forms.TextBox();
			this.monthBox = new System.Windows.Forms.TextBox();
			this.dayBox = new System.Windows.Forms.TextBox();
			this.hourBox = new System.Windows.Forms.TextBox();
			this.minuteBox = new System.Windows.Forms.TextBox();
			this.secondBox = new System.Windows.Forms.TextBox();
			this.bcCheckBox = new System.Windows.Forms.CheckBox();
			this.jdButton = new System.Windows.Forms.RadioButton();
			this.jdBox = new System.Windows.Forms.TextBox();
			this.timeScaleGroup = new System.Windows.Forms.GroupBox();
			this.lmtButton = new System.Windows.Forms.RadioButton();
			this.latButton = new System.Windows.Forms.RadioButton();
			this.gatButton = new System.Windows.Forms.RadioButton();
			this.utcButton = new System.Windows.Forms.RadioButton();
			this.ut1Button = new System.Windows.Forms.RadioButton();
			this.ttButton = new System.Windows.Forms.RadioButton();
			this.deltaUTBox = new System.Windows.Forms.TextBox();
			this.deltaUTLabel = new System.Windows.Forms.Label();
			this.utcFileButton = new System.Windows.Forms.Button();
			this.deltaTBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancButton = new System.Windows.Forms.Button();
			this.dateTimeGroup = new System.Windows.Forms.GroupBox();
			this.autoDeltaTCheckBox = new System.Windows.Forms.CheckBox();
			this.deltaTLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.poleYBox = new System.Windows.Forms.TextBox();
			this.poleYLabel = new System.Windows.Forms.Label();
			this.poleXBox = new System.Windows.Forms.TextBox();
			this.poleXLabel = new System.Windows.Forms.Label();
			this.bBox = new System.Windows.Forms.TextBox();
			this.jBox = new System.Windows.Forms.TextBox();
			this.utcStatusBox = new System.Windows.Forms.TextBox();
			this.deltaUtUnit = new System.Windows.Forms.Label();
			this.timeScaleGroup.SuspendLayout();
			this.dateTimeGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// bButton
			// 
			this.bButton.AutoSize = true;
			this.bButton.Location = new System.Drawing.Point(272, 105);
			this.bButton.Name = "bButton";
			this.bButton.Size = new System.Drawing.Size(32, 17);
			this.bButton.TabIndex = 3;
			this.bButton.TabStop = true;
			this.bButton.Text = "B";
			this.bButton.UseVisualStyleBackColor = true;
			this.bButton.CheckedChanged += new System.EventHandler(this.stdEpochButton_CheckedChanged);
			// 
			// jButton
			// 
			this.jButton.AutoSize = true;
			this.jButton.Location = new System.Drawing.Point(392, 105);
			this.jButton.Name = "jButton";
			this.jButton.Size = new System.Drawing.Size(30, 17);
			this.jButton.TabIndex = 4;
			this.jButton.TabStop = true;
			this.jButton.Text = "J";
			this.jButton.UseVisualStyleBackColor = true;
			this.jButton.CheckedChanged += new System.EventHandler(this.stdEpochButton_CheckedChanged);
			// 
			// gregorianButton
			// 
			this.gregorianButton.AutoSize = true;
			this.gregorianButton.Location = new System.Drawing.Point(24, 24);
			this.gregorianButton.Name = "gregorianButton";
			this.gregorianButton.Size = new System.Drawing.Size(71, 17);
			this.gregorianButton.TabIndex = 0;
			this.gregorianButton.TabStop = true;
			this.gregorianButton.Text = "Gregorian";
			this.gregorianButton.UseVisualStyleBackColor = true;
			this.gregorianButton.CheckedChanged += new System.EventHandler(this.gregorianButton_CheckedChanged);
			// 
			// julianButton
			// 
			this.julianButton.AutoSize = true;
			this.julianButton.Location = new System.Drawing.Point(24, 56);
			this.julianButton.Name = "julianButton";
			this.julianButton.Size = new System.Drawing.Size(52, 17);
			this.julianButton.TabIndex = 1;
			this.julianButton.TabStop = true;
			this.julianButton.Text = "Julian";
			this.julianButton.UseVisualStyleBackColor = true;
			this.julianButton.CheckedChanged += new System.EventHandler(this.gregorianButton_CheckedChanged);
			// 
			// yearBox
			// 
			this.yearBox.Location = new System.Drawing.Point(72, 24);
			this.yearBox.Name = "yearBox";
			this.yearBox.Size = new System.Drawing.Size(40, 20);
			this.yearBox.TabIndex = 1;
			// 
			// monthBox
			// 
			this.monthBox.Location = new System.Drawing.Point(120, 24);
			this.monthBox.Name = "monthBox";
			this.monthBox.Size = new System.Drawing.Size(24, 20);
			this.monthBox.TabIndex = 2;
			// 
			// dayBox
			// 
			this.dayBox.Location = new System.Drawing.Point(152, 24);
			this.dayBox.Name = "dayBox";
			this.dayBox.Size = new System.Drawing.Size(24, 20);
			this.dayBox.TabIndex = 3;
			// 
			// hourBox
			// 
			this.hourBox.Location = new System.Drawing.Point(200, 24);
			this.hourBox.Name = "hourBox";
			this.hourBox.Size = new System.Drawing.Size(24, 20);
			this.hourBox.TabIndex = 4;
			// 
			// minuteBox
			// 
			this.minuteBox.Location = new System.Drawing.Point(232, 24);
			this.minuteBox.Name = "minuteBox";
			this.minuteBox.Size = new System.Drawing.Size(24, 20);
			this.minuteBox.TabIndex = 5;
			// 
			// secondBox
			// 
			this.secondBox.Location = new System.Drawing.Point(264, 24);
			this.secondBox.Name = "secondBox";
			this.secondBox.Size = new System.Drawing.Size(56, 20);
			this.secondBox.TabIndex = 6;
			// 
			// bcCheckBox
			// 
			this.bcCheckBox.AutoSize = true;
			this.bcCheckBox.Location = new System.Drawing.Point(12, 26);
			this.bcCheckBox.Name = "bcCheckBox";
			this.bcCheckBox.Size = new System.Drawing.Size(40, 17);
			this.bcCheckBox.TabIndex = 0;
			this.bcCheckBox.Text = "BC";
			this.bcCheckBox.UseVisualStyleBackColor = true;
			// 
			// jdButton
			// 
			this.jdButton.AutoSize = true;
			this.jdButton.Location = new System.Drawing.Point(24, 105);
			this.jdButton.Name = "jdButton";
			this.jdButton.Size = new System.Drawing.Size(38, 17);
			this.jdButton.TabIndex = 2;
			this.jdButton.TabStop = true;
			this.jdButton.Text = "JD";
			this.jdButton.UseVisualStyleBackColor = true;
			this.jdButton.CheckedChanged += new System.EventHandler(this.jdButton_CheckedChanged);
			// 
			// jdBox
			// 
			this.jdBox.Location = new System.Drawing.Point(68, 104);
			this.jdBox.Name = "jdBox";
			this.jdBox.Size = new System.Drawing.Size(128, 20);
			this.jdBox.TabIndex = 6;
			// 
			// timeScaleGroup
			// 
			this.timeScaleGroup.Controls.Add(this.lmtButton);
			this.timeScaleGroup.Controls.Add(this.latButton);
			this.timeScaleGroup.Controls.Add(this.gatButton);
			this.timeScaleGroup.Controls.Add(this.utcButton);
			this.timeScaleGroup.Controls.Add(this.ut1Button);
			this.timeScaleGroup.Controls.Add(this.ttButton);
			this.timeScaleGroup.Location = new System.Drawing.Point(24, 144);
			this.timeScaleGroup.Name = "timeScaleGroup";
			this.timeScaleGroup.Size = new System.Drawing.Size(456, 56);
			this.timeScaleGroup.TabIndex = 9;
			this.timeScaleGroup.TabStop = false;
			// 
			// lmtButton
			// 
			this.lmtButton.AutoSize = true;
			this.lmtButton.Location = new System.Drawing.Point(400, 24);
			this.lmtButton.Name = "lmtButton";
			this.lmtButton.Size = new System.Drawing.Size(47, 17);
			this.lmtButton.TabIndex = 5;
			this.lmtButton.TabStop = true;
			this.lmtButton.Text = "LMT";
			this.lmtButton.UseVisualStyleBackColor = true;
			this.lmtButton.CheckedChanged += new System.EventHandler(this.timeScaleButton_CheckedChanged);
			// 
			// latButton
			// 
			this.latButton.AutoSize = true;
			this.latButton.Location = new System.Drawing.Point(320, 24);
			this.latButton.Name = "latButton";
			this.latButton.Size = new System.Drawing.Size(45, 17);
			this.latButton.TabIndex = 4;
			this.latButton.TabStop = true;
			this.latButton.Text = "LAT";
			this.latButton.UseVisualStyleBackColor = true;
			this.latButton.CheckedChanged += new System.EventHandler(this.timeScaleButton_CheckedChanged);
			// 
			// gatButton
			// 
			this.gatButton.AutoSize = true;
			this.gatButton.Location = new System.Drawing.Point(240, 24);
			this.gatButton.Name = "gatButton";
			this.gatButton.Size = new System.Drawing.Size(47, 17);
			this.gatButton.TabIndex = 3;
			this.gatButton.TabStop = true;
			this.gatButton.Text = "GAT";
			this.gatButton.UseVisualStyleBackColor = true;
			this.gatButton.CheckedChanged += new System.EventHandler(this.timeScaleButton_CheckedChanged);
			// 
			// utcButton
			// 
			this.utcButton.AutoSize = true;
			this.utcButton.Location = new System.Drawing.Point(16, 24);
			this.utcButton.Name = "utcButton";
			this.utcButton.Size = new System.Drawing.Size(47, 17);
			this.utcButton.TabIndex = 0;
			this.utcButton.TabStop = true;
			this.utcButton.Text = "UTC";
			this.utcButton.UseVisualStyleBackColor = true;
			this.utcButton.CheckedChanged += new System.EventHandler(this.timeScaleButton_CheckedChanged);
			// 
			// ut1Button
			// 
			this.ut1Button.AutoSize = true;
			this.ut1Button.Location = new System.Drawing.Point(88, 24);
			this.ut1Button.Name = "ut1Button";
			this.ut1Button.Size = new System.Drawing.Size(46, 17);
			this.ut1Button.TabIndex = 1;
			this.ut1Button.TabStop = true;
			this.ut1Button.Text = "UT1";
			this.ut1Button.UseVisualStyleBackColor = true;
			this.ut1Button.CheckedChanged += new System.EventHandler(this.timeScaleButton_CheckedChanged);
			// 
			// ttButton
			// 
			this.ttButton.AutoSize = true;
			this.ttButton.Location = new System.Drawing.Point(168, 24);
			this.ttButton.Name = "ttButton";
			this.ttButton.Size = new System.Drawing.Size(39, 17);
			this.ttButton.TabIndex = 2;
			this.ttButton.TabStop = true;
			this.ttButton.Text = "TT";
			this.ttButton.UseVisualStyleBackColor = true;
			this.ttButton.CheckedChanged += new System.EventHandler(this.timeScaleButton_CheckedChanged);
			// 
			// deltaUTBox
			// 
			this.deltaUTBox.Location = new System.Drawing.Point(84, 225);
			this.deltaUTBox.Name = "deltaUTBox";
			this.deltaUTBox.Size = new System.Drawing.Size(56, 20);
			this.deltaUTBox.TabIndex = 10;
			// 
			// deltaUTLabel
			// 
			this.deltaUTLabel.AutoSize = true;
			this.deltaUTLabel.Location = new System.Drawing.Point(21, 229);
			this.deltaUTLabel.Name = "deltaUTLabel";
			this.deltaUTLabel.Size = new System.Drawing.Size(53, 13);
			this.deltaUTLabel.TabIndex = 18;
			this.deltaUTLabel.Text = "UT1-UTC";
			// 
			// utcFileButton
			// 
			this.utcFileButton.Location = new System.Drawing.Point(240, 223);
			this.utcFileButton.Name = "utcFileButton";
			this.utcFileButton.Size = new System.Drawing.Size(112, 23);
			this.utcFileButton.TabIndex = 11;
			this.utcFileButton.Text = "Leap Second Table";
			this.utcFileButton.UseVisualStyleBackColor = true;
			this.utcFileButton.Click += new System.EventHandler(this.utcFileButton_Click);
			// 
			// deltaTBox
			// 
			this.deltaTBox.Location = new System.Drawing.Point(56, 275);
			this.deltaTBox.Name = "deltaTBox";
			this.deltaTBox.Size = new System.Drawing.Size(64, 20);
			this.deltaTBox.TabIndex = 12;
			this.deltaTBox.Text = "0.0";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(121, 335);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 16;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancButton
			// 
			this.cancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancButton.Location = new System.Drawing.Point(326, 335);
			this.cancButton.Name = "cancButton";
			this.cancButton.Size = new System.Drawing.Size(75, 23);
			this.cancButton.TabIndex = 17;
			this.cancButton.Text = "Cancel";
			this.cancButton.UseVisualStyleBackColor = true;
			this.cancButton.Click += new System.EventHandler(this.cancButton_Click);
			// 
			// dateTimeGroup
			// 
			this.dateTimeGroup.Controls.Add(this.secondBox);
			this.dateTimeGroup.Controls.Add(this.minuteBox);
			this.dateTimeGroup.Controls.Add(this.hourBox);
			this.dateTimeGroup.Controls.Add(this.dayBox);
			this.dateTimeGroup.Controls.Add(this.monthBox);
			this.dateTimeGroup.Controls.Add(this.yearBox);
			this.dateTimeGroup.Controls.Add(this.bcCheckBox);
			this.dateTimeGroup.Location = new System.Drawing.Point(144, 16);
			this.dateTimeGroup.Name = "dateTimeGroup";
			this.dateTimeGroup.Size = new System.Drawing.Size(336, 64);
			this.dateTimeGroup.TabIndex = 5;
			this.dateTimeGroup.TabStop = false;
			// 
			// autoDeltaTCheckBox
			// 
			this.autoDeltaTCheckBox.AutoSize = true;
			this.autoDeltaTCheckBox.Location = new System.Drawing.Point(130, 277);
			this.autoDeltaTCheckBox.Name = "autoDeltaTCheckBox";
			this.autoDeltaTCheckBox.Size = new System.Drawing.Size(64, 17);
			this.autoDeltaTCheckBox.TabIndex = 13;
			this.autoDeltaTCheckBox.Text = "auto ∆T";
			this.autoDeltaTCheckBox.UseVisualStyleBackColor = true;
			this.autoDeltaTCheckBox.CheckedChanged += new System.EventHandler(this.autoDeltaTCheckBox_CheckedChanged);
			// 
			// deltaTLabel
			// 
			this.deltaTLabel.AutoSize = true;
			this.deltaTLabel.Location = new System.Drawing.Point(29, 278);
			this.deltaTLabel.Name = "deltaTLabel";
			this.deltaTLabel.Size = new System.Drawing.Size(21, 13);
			this.deltaTLabel.TabIndex = 20;
			this.deltaTLabel.Text = "∆T";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(468, 277);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 13);
			this.label2.TabIndex = 24;
			this.label2.Text = "\"";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(366, 277);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(12, 13);
			this.label1.TabIndex = 22;
			this.label1.Text = "\"";
			// 
			// poleYBox
			// 
			this.poleYBox.Location = new System.Drawing.Point(408, 274);
			this.poleYBox.Name = "poleYBox";
			this.poleYBox.Size = new System.Drawing.Size(54, 20);
			this.poleYBox.TabIndex = 15;
			// 
			// poleYLabel
			// 
			this.poleYLabel.AutoSize = true;
			this.poleYLabel.Location = new System.Drawing.Point(390, 277);
			this.poleYLabel.Name = "poleYLabel";
			this.poleYLabel.Size = new System.Drawing.Size(12, 13);
			this.poleYLabel.TabIndex = 23;
			this.poleYLabel.Text = "y";
			// 
			// poleXBox
			// 
			this.poleXBox.Location = new System.Drawing.Point(306, 274);
			this.poleXBox.Name = "poleXBox";
			this.poleXBox.Size = new System.Drawing.Size(54, 20);
			this.poleXBox.TabIndex = 14;
			this.poleXBox.Text = "-0.00000";
			// 
			// poleXLabel
			// 
			this.poleXLabel.AutoSize = true;
			this.poleXLabel.Location = new System.Drawing.Point(228, 277);
			this.poleXLabel.Name = "poleXLabel";
			this.poleXLabel.Size = new System.Drawing.Size(72, 13);
			this.poleXLabel.TabIndex = 21;
			this.poleXLabel.Text = "polar motion x";
			// 
			// bBox
			// 
			this.bBox.Location = new System.Drawing.Point(304, 104);
			this.bBox.Name = "bBox";
			this.bBox.Size = new System.Drawing.Size(56, 20);
			this.bBox.TabIndex = 7;
			// 
			// jBox
			// 
			this.jBox.Location = new System.Drawing.Point(424, 104);
			this.jBox.Name = "jBox";
			this.jBox.Size = new System.Drawing.Size(56, 20);
			this.jBox.TabIndex = 8;
			// 
			// utcStatusBox
			// 
			this.utcStatusBox.Location = new System.Drawing.Point(376, 225);
			this.utcStatusBox.Name = "utcStatusBox";
			this.utcStatusBox.ReadOnly = true;
			this.utcStatusBox.Size = new System.Drawing.Size(48, 20);
			this.utcStatusBox.TabIndex = 19;
			this.utcStatusBox.Text = "no file";
			// 
			// deltaUtUnit
			// 
			this.deltaUtUnit.AutoSize = true;
			this.deltaUtUnit.Location = new System.Drawing.Point(146, 228);
			this.deltaUtUnit.Name = "deltaUtUnit";
			this.deltaUtUnit.Size = new System.Drawing.Size(24, 13);
			this.deltaUtUnit.TabIndex = 25;
			this.deltaUtUnit.Text = "sec";
			// 
			// TimeDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancButton;
			this.ClientSize = new System.Drawing.Size(507, 385);
			this.ControlBox = false;
			this.Controls.Add(this.deltaUtUnit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.utcStatusBox);
			this.Controls.Add(this.poleYBox);
			this.Controls.Add(this.poleYLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.jBox);
			this.Controls.Add(this.bBox);
			this.Controls.Add(this.poleXBox);
			this.Controls.Add(this.poleXLabel);
			this.Controls.Add(this.deltaTLabel);
			this.Controls.Add(this.autoDeltaTCheckBox);
			this.Controls.Add(this.dateTimeGroup);
			this.Controls.Add(this.cancButton);
			this.Controls.Add(this.deltaUTBox);
			this.Controls.Add(this.deltaTBox);
			this.Controls.Add(this.deltaUTLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.jButton);
			this.Controls.Add(this.utcFileButton);
			this.Controls.Add(this.timeScaleGroup);
			this.Controls.Add(this.jdBox);
			this.Controls.Add(this.bButton);
			this.Controls.Add(this.jdButton);
			this.Controls.Add(this.julianButton);
			this.Controls.Add(this.gregorianButton);
			this.Name = "TimeDialog";
			this.Text = "Date and Time";
			this.timeScaleGroup.ResumeLayout(false);
			this.timeScaleGroup.PerformLayout();
			this.dateTimeGroup.ResumeLayout(false);
			this.dateTimeGroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
