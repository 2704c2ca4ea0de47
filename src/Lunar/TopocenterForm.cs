/*
 * A Windows Forms dialog that gathers an observer's geodetic latitude and longitude, height, local
 * atmosphere and deflection of the vertical, and turns them into radians, meters, an ObsLatLon and
 * an Atmosphere for the caller. On OK, each box is parsed in a fixed order; only when all of them
 * parse are the entries snapshotted and the dialog closed. Cancel puts the snapshot back into the
 * controls. The snapshot is also the source for Save. Restore loads the location and height from
 * UserSettings and then re-snapshots them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HirosePS.SofaJpl;

namespace Lunar
{
    // Name -- TopocenterForm
    //
    // Description -- This class provides a form for entering the
    // data that describes an observatories location for the purpose
    // of computing the topocentric position of the moon.
    //
    // Height is in meters or feet. Temperature, pressure and humidity
    // (or dew point) describe the atmosphere at the observer.
    //
    // WARNING: There is no checking to see if observed quantities are within reasonable numerical ranges.
    //

    internal class TopocenterForm : Form
    {
        // Selectable values for the dialog box:

        private bool _southLat;
        /// <summary>
        /// Text of the boxes as of the last snapshot; saveControlState fills these,
        /// restoreControlState writes them back, and Save copies the location ones into the
        /// settings.
        /// </summary>
        private string _latDeg;
        private string _latMin;
        private string _latSec;

        private bool _westLon;
        private string _lonDeg;
        private string _lonMin;
        private string _lonSec;

        /// <summary>
        /// Both radio states are kept so that a restore sets each button explicitly.
        /// </summary>
        private bool _mButton;
        private bool _ftButton;
        private string _height;

        /// <summary>
        /// Humidity snapshot: the box text plus which of the percent, C or F buttons was chosen.
        /// </summary>
        private string _humidityText;
        private bool _humidityPercentChecked;
        private bool _humidityCChecked;
        private bool _humidityFChecked;

        /// <summary>
        /// Temperature and pressure snapshots hold the standard checkbox, the unit buttons and the
        /// box text.
        /// </summary>
        private bool _stdTemp;
        private bool _c;
        private bool _f;
        private string _tempBox;

        private bool _stdPress;
        private bool _mb;
        private bool _inHg;
        private string _pressBox;

        private string _xiBox;
        private string _etaBox;

        // Numeric values for the service program.

        private double _lat;
        /// <summary>
        /// _lon is in radians with west negative, like _lat with south negative; _hae is height in
        /// meters after any feet conversion.
        /// </summary>
        private double _lon;
        private double _hae;

        /// <summary>
        /// Built again on each OK that parses every entry, from height, Celsius temperature,
        /// millibar pressure and humidity.
        /// </summary>
        private Atmosphere _air;

        /// <summary>
        /// Deflection components in radians, from arc-second entries.
        /// </summary>
        private double _xi;
        private double _eta;

        // Other stuff.

        private ObsLatLon _topocenter;

        /// <summary>
        /// Becomes true on the first OK that parses every entry and is never reset; Cancel uses it
        /// to decide whether to recompute the public values.
        /// </summary>
        private bool _ok;

        // Controls.

        private IContainer components;
        private GroupBox latitudeGroup;
        private Label label3;
        private TextBox latSecBox;
        private Label label2;
        private TextBox latMinBox;
        private TextBox latDegBox;
        private GroupBox longitudeGroup;
        private TextBox lonSecBox;
        private TextBox lonMinBox;
        private TextBox lonDegBox;
        private GroupBox heightGroup;
        private TextBox heightBox;
        private RadioButton feetButton;
        private RadioButton metersButton;
        private Button OkButton;
        private Button cancelButton;
        private Label label7;
        private Label label6;
        private GroupBox pressGroup;
        private TextBox pressBox;
        private RadioButton inchesButton;
        private RadioButton mbButton;
        private CheckBox stdPressCheck;
        private GroupBox tempGroup;
        private RadioButton fButton;
        private RadioButton cButton;
        private TextBox tempBox;
        private CheckBox stdTempCheck;
        private GroupBox deflecGroup;
        private TextBox etaBox;
        private Label label10;
        private TextBox xiBox;
        private Label label9;
        private Label label1;
        private Label label5;
        private Label label11;
        private Label label8;
        private CheckBox southCheck;
        private CheckBox westCheck;
        private GroupBox humidityGroup;
        private RadioButton humidityPercentButton;
        private RadioButton humidityFButton;
        private RadioButton humidityCButton;
        private TextBox humidityBox;

        public TopocenterForm()
        {
            InitializeComponent();

            // Set defaults:

            southCheck.Checked = false;
            // These defaults replace the placeholder texts set in InitializeComponent, such as
            // -000.000000, before the first snapshot is taken.
            latDegBox.Text = "0";
            latMinBox.Text = string.Empty;
            latSecBox.Text = string.Empty;

            westCheck.Checked = false;
            lonDegBox.Text = "0";
            lonMinBox.Text = string.Empty;
            lonSecBox.Text = string.Empty;

            heightBox.Text = "0";
            metersButton.Checked = true;

            // Turning the standard checkboxes on raises CheckedChanged, which disables the
            // temperature and pressure boxes; their values are filled in on OK.
            stdTempCheck.Checked = true;
            cButton.Checked = true;

            stdPressCheck.Checked = true;
            mbButton.Checked = true;

            humidityBox.Text = "50"; // a reasonable guess
            humidityPercentButton.Checked = true;

            xiBox.Text = "0";
            etaBox.Text = "0";

            saveControlState(); // for restore if Cancel
        }

        /// <summary>
        /// The values below mean something only after a successful OK; before that they hold field
        /// defaults, zero or null.
        /// </summary>
        public bool OK { get { return _ok; } }
        public double Lat { get { return _lat; } }
        public double Lon { get { return _lon; } }
        public double HeightMeters { get { return _hae; } }
        public ObsLatLon Topocenter { get { return _topocenter; } }

        public double Xi { get { return _xi; } }
        public double Eta { get { return _eta; } }
        public Atmosphere Atmosphere { get { return _air; } }

        /// <summary>
        /// Runs in the constructor, after each OK that parses every entry, and after a valid
        /// Restore, so the snapshot holds the last accepted entries.
        /// </summary>
        private void saveControlState()
        {
            _southLat = southCheck.Checked;
            _latDeg = latDegBox.Text;
            _latMin = latMinBox.Text;
            _latSec = latSecBox.Text;

            _westLon = westCheck.Checked;
            _lonDeg = lonDegBox.Text;
            _lonMin = lonMinBox.Text;
            _lonSec = lonSecBox.Text;

            _mButton = metersButton.Checked;
            _ftButton = feetButton.Checked;
            _height = heightBox.Text;

            _humidityText = humidityBox.Text;
            _humidityPercentChecked = humidityPercentButton.Checked;
            _humidityCChecked = humidityCButton.Checked;
            _humidityFChecked = humidityFButton.Checked;

            _stdTemp = stdTempCheck.Checked;
            _c = cButton.Checked;
            _f = fButton.Checked;
            _tempBox = tempBox.Text;

            _stdPress = stdPressCheck.Checked;
            _mb = mbButton.Checked;
            _inHg = inchesButton.Checked;
            _pressBox = pressBox.Text;

            _xiBox = xiBox.Text;
            _etaBox = etaBox.Text;
        }

        /// <summary>
        /// Setting the standard checkboxes here raises CheckedChanged when their state changes, so
        /// the enabled state of the temperature and pressure boxes follows the restored values.
        /// </summary>
        private void restoreControlState()
        {
            southCheck.Checked = _southLat;
            latDegBox.Text = _latDeg;
            latMinBox.Text = _latMin;
            latSecBox.Text = _latSec;

            westCheck.Checked = _westLon;
            lonDegBox.Text = _lonDeg;
            lonMinBox.Text = _lonMin;
            lonSecBox.Text = _lonSec;

            metersButton.Checked = _mButton;
            feetButton.Checked = _ftButton;
            heightBox.Text = _height;

            humidityBox.Text = _humidityText;
            humidityPercentButton.Checked = _humidityPercentChecked;
            humidityCButton.Checked = _humidityCChecked;
            humidityFButton.Checked = _humidityFChecked;

            stdTempCheck.Checked = _stdTemp;
            cButton.Checked = _c;
            fButton.Checked = _f;
            tempBox.Text = _tempBox;

            stdPressCheck.Checked = _stdPress;
            mbButton.Checked = _mb;
            inchesButton.Checked = _inHg;
            pressBox.Text = _pressBox;

            xiBox.Text = _xiBox;
            etaBox.Text = _etaBox;
        }

        /// <summary>
        /// Reads the entries in order: latitude, longitude, height, temperature, pressure,
        /// humidity, deflection. A FormatException from double.Parse or float.Parse stops the
        /// handler before the snapshot and DialogResult are set.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {

            // Process the location:

            int ld = latDegBox.Text.Length;
            int lm = latMinBox.Text.Length;
            int ls = latSecBox.Text.Length;

            // A coordinate is blank only when all three boxes are empty; a single empty box counts
            // as zero. Example: 45 degrees, 30 minutes and empty seconds give DmsToRad(45, 30, 0),
            // which is 45.5 degrees.
            if (ld == 0 && lm == 0 && ls == 0)
                throw new Exception("Latitude cannot be blank.");

            double degs, mins, secs;
            degs = mins = secs = 0.0;

            if (ld != 0) degs = double.Parse(latDegBox.Text);
            if (lm != 0) mins = double.Parse(latMinBox.Text);
            if (ls != 0) secs = double.Parse(latSecBox.Text);
            _lat = Angle.DmsToRad(degs, mins, secs);

            // The S checkbox negates the converted value, which gives south latitudes a negative
            // sign.
            if (southCheck.Checked)
                _lat = -_lat;

            ld = lonDegBox.Text.Length;
            lm = lonMinBox.Text.Length;
            ls = lonSecBox.Text.Length;

            if (ld == 0 && lm == 0 && ls == 0)
                throw new Exception("Longitude cannot be blank.");

            degs = mins = secs = 0.0;

            if (ld != 0) degs = double.Parse(lonDegBox.Text);
            if (lm != 0) mins = double.Parse(lonMinBox.Text);
            if (ls != 0) secs = double.Parse(lonSecBox.Text);
            _lon = Angle.DmsToRad(degs, mins, secs);

            if (westCheck.Checked)
                _lon = -_lon;

            // Unlike the coordinate boxes, an empty height box is not treated as zero and fails to
            // parse. Feet convert by 0.3048, so 1000 ft becomes 304.8 m.
            _hae = double.Parse(heightBox.Text);

            if (feetButton.Checked)
                _hae = _hae * 0.3048;

            // _topocenter is replaced here, before any atmosphere entry is parsed.
            _topocenter = new ObsLatLon(_lat, _lon, _hae);

            // Process the atmosphere:

            float tc; // degrees C

            // Standard temperature is the model's station temperature for this height alone. It is
            // written back into the box in the chosen unit; for example, 20 C shows as 68.0.
            if (stdTempCheck.Checked)
            {
                Atmosphere air = new Atmosphere((float)_hae);
                tc = air.StationTemperature;

                // Display on the GUI.

                if (cButton.Checked)
                    tempBox.Text = string.Format("{0:f1}", tc);
                else
                    tempBox.Text = string.Format("{0:f1}", tc * 1.8f + 32f);
            }
            else
            {
                // Fahrenheit converts to Celsius as (F - 32) / 1.8, so 68 becomes 20.
                if (cButton.Checked)
                    tc = float.Parse(tempBox.Text);
                else
                    tc = (float.Parse(tempBox.Text) - 32f) / 1.8f;
            }

            float mb; // mb (hPa)

            // The standard pressure is the model's sea-level station pressure, not the value at
            // the observer's height, and it is passed as the pressure to the final Atmosphere.
            if (stdPressCheck.Checked)
            {
                Atmosphere air = new Atmosphere(0f); // sea level
                mb = air.StationPressure;

                // Display on the GUI.

                if (mbButton.Checked)
                    pressBox.Text = string.Format("{0:f1}", mb);
                else
                    pressBox.Text = string.Format("{0:f2}",
                        (mb / Atmosphere.MillibarsPerInchHg));
            }
            else
            {
                // Inches of mercury are multiplied by MillibarsPerInchHg to give millibars; the
                // display above divides by it and shows two decimals.
                if (mbButton.Checked)
                    mb = float.Parse(pressBox.Text);
                else
                    mb = float.Parse(pressBox.Text) *
                        (float)Atmosphere.MillibarsPerInchHg;
            }

            // The box holds relative humidity in percent, or a dew point when C or F is chosen,
            // and the flag tells Atmosphere which it is. A dew point of 50 F passes 10 with the
            // flag false.
            float rh = float.Parse(humidityBox.Text);

            bool rhpercent = true;
            if (humidityCButton.Checked) rhpercent = false;
            else if (humidityFButton.Checked)
            {
                rhpercent = false;
                rh = (rh - 32f) / 1.8f;
            }

            // Height in meters, temperature in Celsius, pressure in millibars, then the humidity
            // value and its flag.
            _air = new Atmosphere((float)_hae, tc, mb, rh, rhpercent);

            // Entries are arc seconds; dividing by 3600 gives degrees before the radian
            // conversion, so 3.6 becomes 0.001 degrees.
            _xi = Angle.DegreesToRadians(double.Parse(xiBox.Text) / 3600.0);
            _eta = Angle.DegreesToRadians(double.Parse(etaBox.Text) / 3600.0);

            // The state is saved once every entry has parsed, so a parse failure above leaves the
            // last accepted entries for Cancel and Save.
            saveControlState(); // for restore if Cancel

            // signal completion
            _ok = true;
            // OkButton's own DialogResult is None, so the modal dialog closes only here, after
            // every entry has parsed.
            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // restoreControlState puts back the entries from the last OK, or the constructor
            // defaults. After an OK, the entries are read again, so the public values that a
            // refused OK set in part are those of the last OK once more.
            restoreControlState();
            if (_ok) OkButton_Click(sender, e);
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The temperature box can be edited only while the standard temperature is off.
        /// </summary>
        private void stdTempCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (stdTempCheck.Checked)
                tempBox.Enabled = false;
            else
                tempBox.Enabled = true;
        }

        /// <summary>
        /// The same rule applies to the pressure box and the standard altimeter setting.
        /// </summary>
        private void stdPressCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (stdPressCheck.Checked)
                pressBox.Enabled = false;
            else
                pressBox.Enabled = true;
        }

        // Name -- Save
        // 
        // Description -- Saves the geodetic latitude and
        // longitude information for future use.

        public void Save(UserSettings settings)
        {
            // Reads the snapshot rather than the controls, so edits not yet confirmed by OK are
            // never stored; only the location and height are saved.
            settings.LatIsSouth = _southLat;
            settings.LatDeg = _latDeg;
            settings.LatMin = _latMin;
            settings.LatSec = _latSec;

            settings.LonIsWest = _westLon;
            settings.LonDeg = _lonDeg;
            settings.LonMin = _lonMin;
            settings.LonSec = _lonSec;

            settings.Height = _height;
            settings.HeightIsFeet = _ftButton;
        }

        // Name -- Restore
        // 
        // Description -- Restores the geodetic latitude and
        // longitude information from an earlier save.

        public void Restore(UserSettings settings)
        {
            // Invalid settings leave the controls untouched. Atmosphere and deflection entries are
            // never restored from settings.
            if (settings.IsValid)
            {
                southCheck.Checked = settings.LatIsSouth;
                latDegBox.Text = settings.LatDeg;
                latMinBox.Text = settings.LatMin;
                latSecBox.Text = settings.LatSec;

                westCheck.Checked = settings.LonIsWest;
                lonDegBox.Text = settings.LonDeg;
                lonMinBox.Text = settings.LonMin;
                lonSecBox.Text = settings.LonSec;
                heightBox.Text = settings.Height;

                // The two height buttons share one group, so checking one clears the other.
                if (settings.HeightIsFeet)
                    feetButton.Checked = true;
                else
                    metersButton.Checked = true;

                // The restored entries become the saved state, so Cancel and Save keep them.
                saveControlState();
            }
        }

        /// <summary>
        /// The component container is disposed only on explicit disposal and only when it exists;
        /// the base form then disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, sets placeholder texts that the constructor later
        /// replaces, and wires the Click and CheckedChanged handlers. AcceptButton and CancelButton
        /// map Enter and Escape to OK and Cancel. ControlBox false removes the title-bar close box.
        /// </summary>
        private void InitializeComponent()
        {
            latitudeGroup = new GroupBox();
            southCheck = new CheckBox();
            label1 = new Label();
            label3 = new Label();
            latSecBox = new TextBox();
            label2 = new Label();
            latMinBox = new TextBox();
            latDegBox = new TextBox();
            longitudeGroup = new GroupBox();
            westCheck = new CheckBox();
            label5 = new Label();
            label7 = new Label();
            label6 = new Label();
            lonSecBox = new TextBox();
            lonMinBox = new TextBox();
            lonDegBox = new TextBox();
            heightGroup = new GroupBox();
            heightBox = new TextBox();
            feetButton = new RadioButton();
            metersButton = new RadioButton();
            OkButton = new Button();
            cancelButton = new Button();
            pressGroup = new GroupBox();
            pressBox = new TextBox();
            inchesButton = new RadioButton();
            mbButton = new RadioButton();
            stdPressCheck = new CheckBox();
            tempGroup = new GroupBox();
            fButton = new RadioButton();
            cButton = new RadioButton();
            tempBox = new TextBox();
            stdTempCheck = new CheckBox();
            deflecGroup = new GroupBox();
            label11 = new Label();
            label8 = new Label();
            etaBox = new TextBox();
            label10 = new Label();
            xiBox = new TextBox();
            label9 = new Label();
            humidityGroup = new GroupBox();
            humidityPercentButton = new RadioButton();
            humidityFButton = new RadioButton();
            humidityCButton = new RadioButton();
            humidityBox = new TextBox();
            latitudeGroup.SuspendLayout();
            longitudeGroup.SuspendLayout();
            heightGroup.SuspendLayout();
            pressGroup.SuspendLayout();
            tempGroup.SuspendLayout();
            deflecGroup.SuspendLayout();
            humidityGroup.SuspendLayout();
            SuspendLayout();

            // latitudeGroup
            latitudeGroup.Controls.Add(southCheck);
            latitudeGroup.Controls.Add(label1);
            latitudeGroup.Controls.Add(label3);
            latitudeGroup.Controls.Add(latSecBox);
            latitudeGroup.Controls.Add(label2);
            latitudeGroup.Controls.Add(latMinBox);
            latitudeGroup.Controls.Add(latDegBox);
            latitudeGroup.Location = new Point(16, 16);
            latitudeGroup.Name = "latitudeGroup";
            latitudeGroup.Size = new Size(319, 64);
            latitudeGroup.TabIndex = 0;
            latitudeGroup.TabStop = false;
            latitudeGroup.Text = "latitude";

            // southCheck
            southCheck.AutoSize = true;
            southCheck.Location = new Point(15, 31);
            southCheck.Name = "southCheck";
            southCheck.Size = new Size(33, 17);
            southCheck.TabIndex = 0;
            southCheck.Text = "S";
            southCheck.UseVisualStyleBackColor = true;

            // label1
            label1.AutoSize = true;
            label1.Location = new Point(143, 31);
            label1.Name = "label1";
            label1.Size = new Size(11, 13);
            label1.TabIndex = 5;
            label1.Text = "°";

            // label3
            label3.AutoSize = true;
            label3.Location = new Point(291, 31);
            label3.Name = "label3";
            label3.Size = new Size(12, 13);
            label3.TabIndex = 7;
            label3.Text = "\"";

            // latSecBox
            latSecBox.Location = new Point(237, 28);
            latSecBox.Name = "latSecBox";
            latSecBox.Size = new Size(48, 20);
            latSecBox.TabIndex = 3;
            latSecBox.Text = "00.00";

            // label2
            label2.AutoSize = true;
            label2.Location = new Point(222, 31);
            label2.Name = "label2";
            label2.Size = new Size(9, 13);
            label2.TabIndex = 6;
            label2.Text = "'";

            // latMinBox
            latMinBox.Location = new Point(160, 28);
            latMinBox.Name = "latMinBox";
            latMinBox.Size = new Size(56, 20);
            latMinBox.TabIndex = 2;
            latMinBox.Text = "00.0000";

            // latDegBox
            latDegBox.Location = new Point(57, 28);
            latDegBox.Name = "latDegBox";
            latDegBox.Size = new Size(80, 20);
            latDegBox.TabIndex = 1;
            latDegBox.Text = "-000.000000";

            // longitudeGroup
            longitudeGroup.Controls.Add(westCheck);
            longitudeGroup.Controls.Add(label5);
            longitudeGroup.Controls.Add(label7);
            longitudeGroup.Controls.Add(label6);
            longitudeGroup.Controls.Add(lonSecBox);
            longitudeGroup.Controls.Add(lonMinBox);
            longitudeGroup.Controls.Add(lonDegBox);
            longitudeGroup.Location = new Point(16, 97);
            longitudeGroup.Name = "longitudeGroup";
            longitudeGroup.Size = new Size(319, 64);
            longitudeGroup.TabIndex = 1;
            longitudeGroup.TabStop = false;
            longitudeGroup.Text = "longitude";

            // westCheck
            westCheck.AutoSize = true;
            westCheck.Location = new Point(15, 25);
            westCheck.Name = "westCheck";
            westCheck.Size = new Size(37, 17);
            westCheck.TabIndex = 0;
            westCheck.Text = "W";
            westCheck.UseVisualStyleBackColor = true;

            // label5
            label5.AutoSize = true;
            label5.Location = new Point(143, 26);
            label5.Name = "label5";
            label5.Size = new Size(11, 13);
            label5.TabIndex = 5;
            label5.Text = "°";

            // label7
            label7.AutoSize = true;
            label7.Location = new Point(291, 26);
            label7.Name = "label7";
            label7.Size = new Size(12, 13);
            label7.TabIndex = 7;
            label7.Text = "\"";

            // label6
            label6.AutoSize = true;
            label6.Location = new Point(222, 26);
            label6.Name = "label6";
            label6.Size = new Size(9, 13);
            label6.TabIndex = 6;
            label6.Text = "'";

            // lonSecBox
            lonSecBox.Location = new Point(237, 23);
            lonSecBox.Name = "lonSecBox";
            lonSecBox.Size = new Size(48, 20);
            lonSecBox.TabIndex = 3;
            lonSecBox.Text = "00.00";

            // lonMinBox
            lonMinBox.Location = new Point(160, 23);
            lonMinBox.Name = "lonMinBox";
            lonMinBox.Size = new Size(56, 20);
            lonMinBox.TabIndex = 2;
            lonMinBox.Text = "00.0000";

            // lonDegBox
            lonDegBox.Location = new Point(57, 23);
            lonDegBox.Name = "lonDegBox";
            lonDegBox.Size = new Size(80, 20);
            lonDegBox.TabIndex = 1;
            lonDegBox.Text = "-000.000000";

            // heightGroup
            heightGroup.Controls.Add(heightBox);
            heightGroup.Controls.Add(feetButton);
            heightGroup.Controls.Add(metersButton);
            heightGroup.Location = new Point(16, 173);
            heightGroup.Name = "heightGroup";
            heightGroup.Size = new Size(187, 64);
            heightGroup.TabIndex = 2;
            heightGroup.TabStop = false;
            heightGroup.Text = "height";

            // heightBox
            heightBox.Location = new Point(16, 24);
            heightBox.Name = "heightBox";
            heightBox.Size = new Size(48, 20);
            heightBox.TabIndex = 0;
            heightBox.Text = "30000";

            // feetButton
            feetButton.AutoSize = true;
            feetButton.Location = new Point(140, 26);
            feetButton.Name = "feetButton";
            feetButton.Size = new Size(31, 17);
            feetButton.TabIndex = 2;
            feetButton.TabStop = true;
            feetButton.Text = "ft";
            feetButton.UseVisualStyleBackColor = true;

            // metersButton
            metersButton.AutoSize = true;
            metersButton.Location = new Point(92, 26);
            metersButton.Name = "metersButton";
            metersButton.Size = new Size(33, 17);
            metersButton.TabIndex = 1;
            metersButton.TabStop = true;
            metersButton.Text = "m";
            metersButton.UseVisualStyleBackColor = true;

            // OkButton
            OkButton.DialogResult = DialogResult.None;
            OkButton.Location = new Point(320, 282);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(75, 23);
            OkButton.TabIndex = 7;
            OkButton.Text = "OK";
            OkButton.UseVisualStyleBackColor = true;
            OkButton.Click += new EventHandler(OkButton_Click);

            // cancelButton
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(440, 282);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 8;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(cancelButton_Click);

            // pressGroup
            pressGroup.Controls.Add(pressBox);
            pressGroup.Controls.Add(inchesButton);
            pressGroup.Controls.Add(mbButton);
            pressGroup.Controls.Add(stdPressCheck);
            pressGroup.Location = new Point(353, 101);
            pressGroup.Name = "pressGroup";
            pressGroup.Size = new Size(193, 72);
            pressGroup.TabIndex = 5;
            pressGroup.TabStop = false;

            // pressBox
            pressBox.Location = new Point(21, 40);
            pressBox.Name = "pressBox";
            pressBox.Size = new Size(49, 20);
            pressBox.TabIndex = 1;

            // inchesButton
            inchesButton.AutoSize = true;
            inchesButton.Location = new Point(136, 41);
            inchesButton.Name = "inchesButton";
            inchesButton.Size = new Size(47, 17);
            inchesButton.TabIndex = 3;
            inchesButton.TabStop = true;
            inchesButton.Text = "\" Hg";
            inchesButton.UseVisualStyleBackColor = true;

            // mbButton
            mbButton.AutoSize = true;
            mbButton.Location = new Point(87, 41);
            mbButton.Name = "mbButton";
            mbButton.Size = new Size(39, 17);
            mbButton.TabIndex = 2;
            mbButton.TabStop = true;
            mbButton.Text = "mb";
            mbButton.UseVisualStyleBackColor = true;

            // stdPressCheck
            stdPressCheck.AutoSize = true;
            stdPressCheck.Location = new Point(21, 17);
            stdPressCheck.Name = "stdPressCheck";
            stdPressCheck.Size = new Size(143, 17);
            stdPressCheck.TabIndex = 0;
            stdPressCheck.Text = "standard altimeter setting";
            stdPressCheck.UseVisualStyleBackColor = true;
            stdPressCheck.CheckedChanged += new EventHandler(stdPressCheck_CheckedChanged);

            // tempGroup
            tempGroup.Controls.Add(fButton);
            tempGroup.Controls.Add(cButton);
            tempGroup.Controls.Add(tempBox);
            tempGroup.Controls.Add(stdTempCheck);
            tempGroup.Location = new Point(353, 16);
            tempGroup.Name = "tempGroup";
            tempGroup.Size = new Size(193, 72);
            tempGroup.TabIndex = 4;
            tempGroup.TabStop = false;

            // fButton
            fButton.AutoSize = true;
            fButton.Location = new Point(136, 41);
            fButton.Name = "fButton";
            fButton.Size = new Size(31, 17);
            fButton.TabIndex = 3;
            fButton.TabStop = true;
            fButton.Text = "F";
            fButton.UseVisualStyleBackColor = true;

            // cButton
            cButton.AutoSize = true;
            cButton.Location = new Point(87, 41);
            cButton.Name = "cButton";
            cButton.Size = new Size(32, 17);
            cButton.TabIndex = 2;
            cButton.TabStop = true;
            cButton.Text = "C";
            cButton.UseVisualStyleBackColor = true;

            // tempBox
            tempBox.Location = new Point(21, 40);
            tempBox.Name = "tempBox";
            tempBox.Size = new Size(48, 20);
            tempBox.TabIndex = 1;

            // stdTempCheck
            stdTempCheck.AutoSize = true;
            stdTempCheck.Location = new Point(21, 17);
            stdTempCheck.Name = "stdTempCheck";
            stdTempCheck.Size = new Size(126, 17);
            stdTempCheck.TabIndex = 0;
            stdTempCheck.Text = "standard temperature";
            stdTempCheck.UseVisualStyleBackColor = true;
            stdTempCheck.CheckedChanged += new EventHandler(stdTempCheck_CheckedChanged);

            // deflecGroup
            deflecGroup.Controls.Add(label11);
            deflecGroup.Controls.Add(label8);
            deflecGroup.Controls.Add(etaBox);
            deflecGroup.Controls.Add(label10);
            deflecGroup.Controls.Add(xiBox);
            deflecGroup.Controls.Add(label9);
            deflecGroup.Location = new Point(16, 253);
            deflecGroup.Name = "deflecGroup";
            deflecGroup.Size = new Size(245, 64);
            deflecGroup.TabIndex = 3;
            deflecGroup.TabStop = false;
            deflecGroup.Text = "deflection of vertical";

            // label11
            label11.AutoSize = true;
            label11.Location = new Point(214, 28);
            label11.Name = "label11";
            label11.Size = new Size(22, 13);
            label11.TabIndex = 5;
            label11.Text = "\" E";

            // label8
            label8.AutoSize = true;
            label8.Location = new Point(94, 28);
            label8.Name = "label8";
            label8.Size = new Size(23, 13);
            label8.TabIndex = 3;
            label8.Text = "\" N";

            // etaBox
            etaBox.Location = new Point(160, 25);
            etaBox.Name = "etaBox";
            etaBox.Size = new Size(48, 20);
            etaBox.TabIndex = 1;

            // label10
            label10.AutoSize = true;
            label10.Location = new Point(132, 27);
            label10.Name = "label10";
            label10.Size = new Size(22, 13);
            label10.TabIndex = 4;
            label10.Text = "eta";

            // xiBox
            xiBox.Location = new Point(40, 24);
            xiBox.Name = "xiBox";
            xiBox.Size = new Size(48, 20);
            xiBox.TabIndex = 0;
            xiBox.Text = "-59.999";

            // label9
            label9.AutoSize = true;
            label9.Location = new Point(18, 28);
            label9.Name = "label9";
            label9.Size = new Size(14, 13);
            label9.TabIndex = 2;
            label9.Text = "xi";

            // humidityGroup
            humidityGroup.Controls.Add(humidityPercentButton);
            humidityGroup.Controls.Add(humidityFButton);
            humidityGroup.Controls.Add(humidityCButton);
            humidityGroup.Controls.Add(humidityBox);
            humidityGroup.Location = new Point(309, 189);
            humidityGroup.Name = "humidityGroup";
            humidityGroup.Size = new Size(237, 64);
            humidityGroup.TabIndex = 6;
            humidityGroup.TabStop = false;
            humidityGroup.Text = "humidity / dew point";

            // humidityPercentButton
            humidityPercentButton.AutoSize = true;
            humidityPercentButton.Location = new Point(80, 29);
            humidityPercentButton.Name = "humidityPercentButton";
            humidityPercentButton.Size = new Size(33, 17);
            humidityPercentButton.TabIndex = 1;
            humidityPercentButton.TabStop = true;
            humidityPercentButton.Text = "%";
            humidityPercentButton.UseVisualStyleBackColor = true;

            // humidityFButton
            humidityFButton.AutoSize = true;
            humidityFButton.Location = new Point(180, 29);
            humidityFButton.Name = "humidityFButton";
            humidityFButton.Size = new Size(31, 17);
            humidityFButton.TabIndex = 3;
            humidityFButton.TabStop = true;
            humidityFButton.Text = "F";
            humidityFButton.UseVisualStyleBackColor = true;

            // humidityCButton
            humidityCButton.AutoSize = true;
            humidityCButton.Location = new Point(131, 29);
            humidityCButton.Name = "humidityCButton";
            humidityCButton.Size = new Size(32, 17);
            humidityCButton.TabIndex = 2;
            humidityCButton.TabStop = true;
            humidityCButton.Text = "C";
            humidityCButton.UseVisualStyleBackColor = true;

            // humidityBox
            humidityBox.Location = new Point(19, 28);
            humidityBox.Name = "humidityBox";
            humidityBox.Size = new Size(48, 20);
            humidityBox.TabIndex = 0;

            // TopocenterForm
            AcceptButton = OkButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(566, 336);
            ControlBox = false;
            Controls.Add(humidityGroup);
            Controls.Add(deflecGroup);
            Controls.Add(tempGroup);
            Controls.Add(pressGroup);
            Controls.Add(cancelButton);
            Controls.Add(OkButton);
            Controls.Add(heightGroup);
            Controls.Add(longitudeGroup);
            Controls.Add(latitudeGroup);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TopocenterForm";
            Text = "Topocenter Data";
            latitudeGroup.ResumeLayout(false);
            latitudeGroup.PerformLayout();
            longitudeGroup.ResumeLayout(false);
            longitudeGroup.PerformLayout();
            heightGroup.ResumeLayout(false);
            heightGroup.PerformLayout();
            pressGroup.ResumeLayout(false);
            pressGroup.PerformLayout();
            tempGroup.ResumeLayout(false);
            tempGroup.PerformLayout();
            deflecGroup.ResumeLayout(false);
            deflecGroup.PerformLayout();
            humidityGroup.ResumeLayout(false);
            humidityGroup.PerformLayout();
            ResumeLayout(false);
        }
    }
}
