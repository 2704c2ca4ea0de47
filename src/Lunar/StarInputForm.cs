/*
 * Collects a star's ICRS catalogue position in a modal dialog and builds a Star from it. Right
 * ascension and declination are typed as three sexagesimal parts each, together with two proper
 * motions, parallax, radial velocity and a Julian epoch. The private fields hold a snapshot of the
 * controls: save fills it in the constructor and on OK, and restore writes it back on Cancel, so
 * Cancel throws away edits made since the last OK. GetStar reads the live controls, not the
 * snapshot, and after either button has been clicked the two match.
 */
using System;
using System.Windows.Forms;
using HirosePS.SofaJpl;



namespace Lunar
{
    /// <summary>
    /// Provides an Input Form for geometrical positions of a star.
    /// </summary>
    public class StarInputForm : Form
    {
        private const double _secPerDay = 86400.0;
        private const double _daysPerYear = 365.25;
        private const double _kmPerAU = 149597871.464;


        /// <summary>
        /// Snapshot of every input control, kept as raw text or check state so that restore can put
        /// back exactly what was typed, including blanks and unparsable text.
        /// </summary>
        private string _name;
        private string _epoch;
        private bool _raDegreeChecked;
        private string _thetaDeg;
        private string _thetaMin;
        private string _thetaSec;
        private string _thetaPM;
        private bool _greatCircle;
        private bool _ms;              // True if proper motion is ms/yr.
        private string _phiDeg;
        private string _phiMin;
        private string _phiSec;
        private string _phiPM;
        private string _parallax;
        private string _rv;

        private bool _ok;              // True if OK clicked.
        private System.ComponentModel.IContainer components;
        private TextBox thetaHourBox;
        private TextBox parallaxBox;
        private TextBox radialVelocityBox;
        private TextBox nameBox;
        private Label nameLabel;
        private Label rvLabel;
        private Button OKButton;
        private Button CancButton;
        private TextBox thetaSecBox;
        private TextBox thetaMinBox;
        private Label thetaHourLabel;
        private Label thetaMinLabel;
        private Label thetaSecLabel;
        private TextBox thetaPMBox;
        private Label phiPMLabel;
        private TextBox phiPMBox;
        private Label phiSecLabel;
        private TextBox phiSecBox;
        private Label phiMinLabel;
        private TextBox phiMinBox;
        private Label phiDegLabel;
        private TextBox phiDegBox;
        private Label parallaxLabel;
        private CheckBox greatCircleCheck;
        private Label thetaLabel;
        private Label phiLabel;
        private CheckBox msCheck;
        private Label thetaPMLabel;
        private CheckBox raDegCheckBox;
        private Label epochLabel;
        private TextBox epochTextBox;



        /// <summary>
        /// Default constructor.
        /// </summary>
        public StarInputForm()
        {
            // The controls exist only after this call, so the defaults below and the first save
            // must come after it.
            InitializeComponent();
            this.epochTextBox.Text = "1991.25";
            this.greatCircleCheck.Checked = true;
            // Initial save in case user clicks CANC.
            save();
        }




        /// <summary>
        /// Gets a flag for whether the user clicked OK.
        /// </summary>
        public bool OK
        {
            get
            {
                // Only OKButton_Click sets this, and nothing in the form sets it back to false, so
                // it stays true on later showings once OK has been clicked.
                return _ok;
            }
        }



        /// <summary>
        /// Represents instance as string.
        /// </summary>
        public override string ToString()
        {
            // Returns the name from the last save, not the live box, so edits that were cancelled
            // do not show; before any OK it is the empty text of the new box.
            return _name;
        }



        /// <summary>
        /// Gets star data in current state.
        /// </summary>
        /// <returns>Star object as per current state of form.</returns>
        public Star GetStar()
        {
            // Each coordinate group throws only when all three of its boxes are blank; a blank
            // part inside a filled group counts as zero. Non-numeric text makes Double.Parse throw
            // FormatException, parsed with the current culture.
            int thetaDegreeLength, thetaMinuteLength, thetaSecondLength;
            double thetaH, thetaM, thetaS,
            theta, phi, thetaPM = 0.0, phiPM = 0.0, parallax = 0.0, rv = 0.0;

            thetaDegreeLength = thetaHourBox.Text.Length;
            thetaMinuteLength = this.thetaMinBox.Text.Length;
            thetaSecondLength = this.thetaSecBox.Text.Length;

            if (thetaDegreeLength == 0 &&
              thetaMinuteLength == 0 && thetaSecondLength == 0)
            {
                throw new Exception("Right ascension is blank.");
            }
            // All three parts start at zero so that a blank minute or second box adds nothing,
            // e.g. hours 5 with the other boxes blank gives 5h 0m 0s.
            thetaH =
            thetaM =
            thetaS = 0.0;
            if (thetaDegreeLength != 0)
            {
                thetaH = Double.Parse(thetaHourBox.Text);
            }
            if (thetaMinuteLength != 0)
            {
                thetaM = Double.Parse(this.thetaMinBox.Text);
            }
            if (thetaSecondLength != 0)
            {
                thetaS = Double.Parse(this.thetaSecBox.Text);
            }
            theta = Angle.HmsToHours(thetaH, thetaM, thetaS);
            // In degree mode the same three-part combination yields degrees, and dividing by 15
            // turns them into hours because one hour of right ascension is 15 degrees, e.g. 90
            // becomes 6.
            if (this.raDegCheckBox.Checked)
            {
                theta /= 15.0;
            }

            int phiDegreeLength, phiMinuteLength, phiSecondLength;
            double phiD, phiM, phiS;
            phiDegreeLength = this.phiDegBox.Text.Length;
            phiMinuteLength = this.phiMinBox.Text.Length;
            phiSecondLength = this.phiSecBox.Text.Length;

            if (phiDegreeLength == 0 &&
              phiMinuteLength == 0 && phiSecondLength == 0)
            {
                throw new Exception("Declination is blank.");
            }
            phiD =
            phiM =
            phiS = 0.0;
            if (phiDegreeLength != 0)
            {
                phiD = Double.Parse(this.phiDegBox.Text);
            }
            if (phiMinuteLength != 0)
            {
                phiM = Double.Parse(this.phiMinBox.Text);
            }
            if (phiSecondLength != 0)
            {
                phiS = Double.Parse(this.phiSecBox.Text);
            }
            // Declination is combined as degrees, arcminutes and arcseconds; it has no unit
            // switch, unlike right ascension.
            phi = Angle.DmsToDegrees(phiD, phiM, phiS);

            if (this.thetaPMBox.Text.Length == 0)
            {
                throw new Exception("Right ascension proper motion is blank.");
            }
            thetaPM = Double.Parse(this.thetaPMBox.Text);
            // A time rate becomes an arc rate by the same factor of 15, so 2 ms/yr becomes 30
            // mas/yr; this runs before the cos(dec) step below.
            if (this.msCheck.Checked)
            {
                thetaPM *= 15.0;
            }
            if (!this.greatCircleCheck.Checked)
            {
                // When great circle is unchecked, the rate is one of right ascension and is
                // multiplied by cos(dec) to put it on the great circle. At dec 60° this halves
                // it, so 20 becomes 10. This needs phi, so declination must be parsed first.
                thetaPM *= Math.Cos(phi * Math.PI / 180.0);

            }

            if (this.phiPMBox.Text.Length == 0)
            {
                throw new Exception("Declination proper motion is blank.");
            }
            // Unlike right ascension, this rate gets no unit or cos(dec) scaling and is passed on
            // as typed.
            phiPM = Double.Parse(this.phiPMBox.Text);

            if (this.parallaxBox.Text.Length == 0)
            {
                throw new Exception("Parallax is blank.");
            }
            parallax = Double.Parse(this.parallaxBox.Text);


            if (this.radialVelocityBox.Text.Length == 0)
            {
                throw new Exception("Radial velocity is blank.");
            }
            rv = Double.Parse(this.radialVelocityBox.Text);

            // The epoch box has no blank check of its own, so an empty epoch surfaces as a
            // FormatException from Double.Parse rather than as one of the messages above.
            return new Star(
              JulianDate.FromJulianEpoch(Double.Parse(epochTextBox.Text)),
              theta, phi, parallax, thetaPM, phiPM, rv,
              Program.JplEphemeris,
              this.nameBox.Text);
        }


        /// <summary>
        /// Saves state of form.
        /// </summary>
        private void save()
        {
            // Copies the current text and check state of every input control into the snapshot
            // fields.
            _name = this.nameBox.Text;
            _epoch = epochTextBox.Text;
            _raDegreeChecked = raDegCheckBox.Checked;
            _thetaDeg = this.thetaHourBox.Text;
            _thetaMin = this.thetaMinBox.Text;
            _thetaSec = this.thetaSecBox.Text;
            _thetaPM = this.thetaPMBox.Text;
            _greatCircle = this.greatCircleCheck.Checked;
            _ms = this.msCheck.Checked;
            _phiDeg = this.phiDegBox.Text;
            _phiMin = this.phiMinBox.Text;
            _phiSec = this.phiSecBox.Text;
            _phiPM = this.phiPMBox.Text;
            _parallax = this.parallaxBox.Text;
            _rv = this.radialVelocityBox.Text;
        }


        /// <summary>
        /// Restores state of form.
        /// </summary>
        private void restore()
        {
            // Setting Checked on the degree and ms boxes here raises their CheckedChanged
            // handlers, so the unit labels follow the restored state.
            this.nameBox.Text = _name;
            this.epochTextBox.Text = _epoch;
            this.raDegCheckBox.Checked = _raDegreeChecked;
            this.thetaHourBox.Text = _thetaDeg;
            this.thetaMinBox.Text = _thetaMin;
            this.thetaSecBox.Text = _thetaSec;
            this.thetaPMBox.Text = _thetaPM;
            this.greatCircleCheck.Checked = _greatCircle;
            this.msCheck.Checked = _ms;
            this.phiDegBox.Text = _phiDeg;
            this.phiMinBox.Text = _phiMin;
            this.phiSecBox.Text = _phiSec;
            this.phiPMBox.Text = _phiPM;
            this.parallaxBox.Text = _parallax;
            this.radialVelocityBox.Text = _rv;
        }





        private void msCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Changes only the label; the factor of 15 is applied later, in GetStar.
            if (this.msCheck.Checked)
            {
                this.thetaPMLabel.Text = "ms/yr";
            }
            else
            {
                this.thetaPMLabel.Text = "mas/yr";
            }
        }



        private void raDegCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The right ascension labels take the declination row's degree, minute and second
            // symbols, so both rows show the same units in degree mode.
            if (raDegCheckBox.Checked)
            {
                thetaHourLabel.Text = phiDegLabel.Text;
                thetaMinLabel.Text = phiMinLabel.Text;
                thetaSecLabel.Text = phiSecLabel.Text;
            }
            else
            {
                thetaHourLabel.Text = "h";
                thetaMinLabel.Text = "m";
                thetaSecLabel.Text = "s";
            }
        }



        private void CancButton_Click(object sender, EventArgs e)
        {
            // Restoring first puts back the last accepted input before the dialog closes. The
            // form's CancelButton is this button, so Escape takes the same path.
            restore();
            DialogResult = DialogResult.Cancel;
        }


        private void OKButton_Click(object sender, EventArgs e)
        {
            // Saving does not validate the input; bad or blank values surface only when GetStar is
            // called. Enter also lands here because this is the form's AcceptButton.
            save();
            _ok = true;
            this.DialogResult = DialogResult.OK;
        }




        /// <summary>
        /// Disposes of the resources (other than memory) used by the form.
        /// </summary>
        /// <param name="disposing">true if called from Dispose(); false if
        /// called from finalizer (not sure of this terminology).</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }





        #region Visual Studio Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.thetaHourBox = new System.Windows.Forms.TextBox();
            this.parallaxBox = new System.Windows.Forms.TextBox();
            this.radialVelocityBox = new System.Windows.Forms.TextBox();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.rvLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancButton = new System.Windows.Forms.Button();
            this.thetaSecBox = new System.Windows.Forms.TextBox();
            this.thetaMinBox = new System.Windows.Forms.TextBox();
            this.thetaPMBox = new System.Windows.Forms.TextBox();
            this.thetaSecLabel = new System.Windows.Forms.Label();
            this.thetaMinLabel = new System.Windows.Forms.Label();
            this.thetaHourLabel = new System.Windows.Forms.Label();
            this.phiPMLabel = new System.Windows.Forms.Label();
            this.phiPMBox = new System.Windows.Forms.TextBox();
            this.phiSecLabel = new System.Windows.Forms.Label();
            this.phiSecBox = new System.Windows.Forms.TextBox();
            this.phiMinLabel = new System.Windows.Forms.Label();
            this.phiMinBox = new System.Windows.Forms.TextBox();
            this.phiDegLabel = new System.Windows.Forms.Label();
            this.phiDegBox = new System.Windows.Forms.TextBox();
            this.parallaxLabel = new System.Windows.Forms.Label();
            this.greatCircleCheck = new System.Windows.Forms.CheckBox();
            this.thetaLabel = new System.Windows.Forms.Label();
            this.phiLabel = new System.Windows.Forms.Label();
            this.msCheck = new System.Windows.Forms.CheckBox();
            this.thetaPMLabel = new System.Windows.Forms.Label();
            this.raDegCheckBox = new System.Windows.Forms.CheckBox();
            this.epochLabel = new System.Windows.Forms.Label();
            this.epochTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // thetaHourBox
            // 
            this.thetaHourBox.Location = new System.Drawing.Point(24, 88);
            this.thetaHourBox.Name = "thetaHourBox";
            this.thetaHourBox.Size = new System.Drawing.Size(88, 20);
            this.thetaHourBox.TabIndex = 3;
            // 
            // parallaxBox
            // 
            this.parallaxBox.Location = new System.Drawing.Point(26, 216);
            this.parallaxBox.Name = "parallaxBox";
            this.parallaxBox.Size = new System.Drawing.Size(88, 20);
            this.parallaxBox.TabIndex = 13;
            // 
            // radialVelocityBox
            // 
            this.radialVelocityBox.Location = new System.Drawing.Point(224, 216);
            this.radialVelocityBox.Name = "radialVelocityBox";
            this.radialVelocityBox.Size = new System.Drawing.Size(64, 20);
            this.radialVelocityBox.TabIndex = 14;
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(64, 16);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(128, 20);
            this.nameBox.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(25, 19);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(33, 13);
            this.nameLabel.TabIndex = 18;
            this.nameLabel.Text = "name";
            // 
            // rvLabel
            // 
            this.rvLabel.AutoSize = true;
            this.rvLabel.Location = new System.Drawing.Point(294, 219);
            this.rvLabel.Name = "rvLabel";
            this.rvLabel.Size = new System.Drawing.Size(129, 13);
            this.rvLabel.TabIndex = 31;
            this.rvLabel.Text = "radial vel. (km/s receding)";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(117, 269);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 15;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancButton
            // 
            this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancButton.Location = new System.Drawing.Point(271, 269);
            this.CancButton.Name = "CancButton";
            this.CancButton.Size = new System.Drawing.Size(75, 23);
            this.CancButton.TabIndex = 16;
            this.CancButton.Text = "Cancel";
            this.CancButton.UseVisualStyleBackColor = true;
            this.CancButton.Click += new System.EventHandler(this.CancButton_Click);
            // 
            // thetaSecBox
            // 
            this.thetaSecBox.Location = new System.Drawing.Point(224, 88);
            this.thetaSecBox.Name = "thetaSecBox";
            this.thetaSecBox.Size = new System.Drawing.Size(48, 20);
            this.thetaSecBox.TabIndex = 5;
            // 
            // thetaMinBox
            // 
            this.thetaMinBox.Location = new System.Drawing.Point(144, 88);
            this.thetaMinBox.Name = "thetaMinBox";
            this.thetaMinBox.Size = new System.Drawing.Size(48, 20);
            this.thetaMinBox.TabIndex = 4;
            // 
            // thetaPMBox
            // 
            this.thetaPMBox.Location = new System.Drawing.Point(328, 88);
            this.thetaPMBox.Name = "thetaPMBox";
            this.thetaPMBox.Size = new System.Drawing.Size(64, 20);
            this.thetaPMBox.TabIndex = 6;
            // 
            // thetaSecLabel
            // 
            this.thetaSecLabel.AutoSize = true;
            this.thetaSecLabel.Location = new System.Drawing.Point(278, 91);
            this.thetaSecLabel.Name = "thetaSecLabel";
            this.thetaSecLabel.Size = new System.Drawing.Size(12, 13);
            this.thetaSecLabel.TabIndex = 22;
            this.thetaSecLabel.Text = "s";
            // 
            // thetaMinLabel
            // 
            this.thetaMinLabel.AutoSize = true;
            this.thetaMinLabel.Location = new System.Drawing.Point(198, 91);
            this.thetaMinLabel.Name = "thetaMinLabel";
            this.thetaMinLabel.Size = new System.Drawing.Size(15, 13);
            this.thetaMinLabel.TabIndex = 21;
            this.thetaMinLabel.Text = "m";
            // 
            // thetaHourLabel
            // 
            this.thetaHourLabel.AutoSize = true;
            this.thetaHourLabel.Location = new System.Drawing.Point(118, 91);
            this.thetaHourLabel.Name = "thetaHourLabel";
            this.thetaHourLabel.Size = new System.Drawing.Size(13, 13);
            this.thetaHourLabel.TabIndex = 20;
            this.thetaHourLabel.Text = "h";
            // 
            // phiPMLabel
            // 
            this.phiPMLabel.AutoSize = true;
            this.phiPMLabel.Location = new System.Drawing.Point(398, 155);
            this.phiPMLabel.Name = "phiPMLabel";
            this.phiPMLabel.Size = new System.Drawing.Size(39, 13);
            this.phiPMLabel.TabIndex = 28;
            this.phiPMLabel.Text = "mas/yr";
            // 
            // phiPMBox
            // 
            this.phiPMBox.Location = new System.Drawing.Point(328, 152);
            this.phiPMBox.Name = "phiPMBox";
            this.phiPMBox.Size = new System.Drawing.Size(64, 20);
            this.phiPMBox.TabIndex = 12;
            // 
            // phiSecLabel
            // 
            this.phiSecLabel.AutoSize = true;
            this.phiSecLabel.Location = new System.Drawing.Point(278, 155);
            this.phiSecLabel.Name = "phiSecLabel";
            this.phiSecLabel.Size = new System.Drawing.Size(12, 13);
            this.phiSecLabel.TabIndex = 27;
            this.phiSecLabel.Text = "\"";
            // 
            // phiSecBox
            // 
            this.phiSecBox.Location = new System.Drawing.Point(224, 152);
            this.phiSecBox.Name = "phiSecBox";
            this.phiSecBox.Size = new System.Drawing.Size(48, 20);
            this.phiSecBox.TabIndex = 11;
            // 
            // phiMinLabel
            // 
            this.phiMinLabel.AutoSize = true;
            this.phiMinLabel.Location = new System.Drawing.Point(198, 155);
            this.phiMinLabel.Name = "phiMinLabel";
            this.phiMinLabel.Size = new System.Drawing.Size(9, 13);
            this.phiMinLabel.TabIndex = 26;
            this.phiMinLabel.Text = "\'";
            // 
            // phiMinBox
            // 
            this.phiMinBox.Location = new System.Drawing.Point(144, 152);
            this.phiMinBox.Name = "phiMinBox";
            this.phiMinBox.Size = new System.Drawing.Size(48, 20);
            this.phiMinBox.TabIndex = 10;
            // 
            // phiDegLabel
            // 
            this.phiDegLabel.AutoSize = true;
            this.phiDegLabel.Location = new System.Drawing.Point(118, 155);
            this.phiDegLabel.Name = "phiDegLabel";
            this.phiDegLabel.Size = new System.Drawing.Size(11, 13);
            this.phiDegLabel.TabIndex = 25;
            this.phiDegLabel.Text = "°";
            // 
            // phiDegBox
            // 
            this.phiDegBox.Location = new System.Drawing.Point(24, 152);
            this.phiDegBox.Name = "phiDegBox";
            this.phiDegBox.Size = new System.Drawing.Size(88, 20);
            this.phiDegBox.TabIndex = 9;
            // 
            // parallaxLabel
            // 
            this.parallaxLabel.AutoSize = true;
            this.parallaxLabel.Location = new System.Drawing.Point(120, 219);
            this.parallaxLabel.Name = "parallaxLabel";
            this.parallaxLabel.Size = new System.Drawing.Size(71, 13);
            this.parallaxLabel.TabIndex = 30;
            this.parallaxLabel.Text = "parallax (mas)";
            // 
            // greatCircleCheck
            // 
            this.greatCircleCheck.AutoSize = true;
            this.greatCircleCheck.Location = new System.Drawing.Point(328, 68);
            this.greatCircleCheck.Name = "greatCircleCheck";
            this.greatCircleCheck.Size = new System.Drawing.Size(78, 17);
            this.greatCircleCheck.TabIndex = 7;
            this.greatCircleCheck.Text = "great circle";
            this.greatCircleCheck.UseVisualStyleBackColor = true;
            // 
            // thetaLabel
            // 
            this.thetaLabel.AutoSize = true;
            this.thetaLabel.Location = new System.Drawing.Point(24, 66);
            this.thetaLabel.Name = "thetaLabel";
            this.thetaLabel.Size = new System.Drawing.Size(22, 13);
            this.thetaLabel.TabIndex = 19;
            this.thetaLabel.Text = "RA";
            // 
            // phiLabel
            // 
            this.phiLabel.AutoSize = true;
            this.phiLabel.Location = new System.Drawing.Point(24, 136);
            this.phiLabel.Name = "phiLabel";
            this.phiLabel.Size = new System.Drawing.Size(25, 13);
            this.phiLabel.TabIndex = 24;
            this.phiLabel.Text = "dec";
            // 
            // msCheck
            // 
            this.msCheck.AutoSize = true;
            this.msCheck.Location = new System.Drawing.Point(328, 115);
            this.msCheck.Name = "msCheck";
            this.msCheck.Size = new System.Drawing.Size(52, 17);
            this.msCheck.TabIndex = 8;
            this.msCheck.Text = "ms/yr";
            this.msCheck.UseVisualStyleBackColor = true;
            this.msCheck.CheckedChanged += new System.EventHandler(this.msCheck_CheckedChanged);
            // 
            // thetaPMLabel
            // 
            this.thetaPMLabel.AutoSize = true;
            this.thetaPMLabel.Location = new System.Drawing.Point(398, 91);
            this.thetaPMLabel.Name = "thetaPMLabel";
            this.thetaPMLabel.Size = new System.Drawing.Size(39, 13);
            this.thetaPMLabel.TabIndex = 23;
            this.thetaPMLabel.Text = "mas/yr";
            // 
            // raDegCheckBox
            // 
            this.raDegCheckBox.AutoSize = true;
            this.raDegCheckBox.Location = new System.Drawing.Point(62, 64);
            this.raDegCheckBox.Name = "raDegCheckBox";
            this.raDegCheckBox.Size = new System.Drawing.Size(64, 17);
            this.raDegCheckBox.TabIndex = 2;
            this.raDegCheckBox.Text = "degrees";
            this.raDegCheckBox.UseVisualStyleBackColor = true;
            this.raDegCheckBox.CheckedChanged += new System.EventHandler(this.raDegCheckBox_CheckedChanged);
            // 
            // epochLabel
            // 
            this.epochLabel.AutoSize = true;
            this.epochLabel.Location = new System.Drawing.Point(240, 19);
            this.epochLabel.Name = "epochLabel";
            this.epochLabel.Size = new System.Drawing.Size(54, 13);
            this.epochLabel.TabIndex = 33;
            this.epochLabel.Text = "epoch = J";
            // 
            // epochTextBox
            // 
            this.epochTextBox.Location = new System.Drawing.Point(300, 16);
            this.epochTextBox.Name = "epochTextBox";
            this.epochTextBox.Size = new System.Drawing.Size(64, 20);
            this.epochTextBox.TabIndex = 1;
            // 
            // StarInputForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancButton;
            this.ClientSize = new System.Drawing.Size(459, 318);
            this.ControlBox = false;
            this.Controls.Add(this.epochTextBox);
            this.Controls.Add(this.epochLabel);
            this.Controls.Add(this.raDegCheckBox);
            this.Controls.Add(this.thetaPMLabel);
            this.Controls.Add(this.msCheck);
            this.Controls.Add(this.phiLabel);
            this.Controls.Add(this.phiPMLabel);
            this.Controls.Add(this.thetaLabel);
            this.Controls.Add(this.phiPMBox);
            this.Controls.Add(this.phiSecLabel);
            this.Controls.Add(this.thetaPMBox);
            this.Controls.Add(this.phiSecBox);
            this.Controls.Add(this.greatCircleCheck);
            this.Controls.Add(this.phiMinLabel);
            this.Controls.Add(this.thetaSecLabel);
            this.Controls.Add(this.phiMinBox);
            this.Controls.Add(this.phiDegLabel);
            this.Controls.Add(this.thetaMinLabel);
            this.Controls.Add(this.phiDegBox);
            this.Controls.Add(this.thetaHourLabel);
            this.Controls.Add(this.parallaxLabel);
            this.Controls.Add(this.thetaSecBox);
            this.Controls.Add(this.parallaxBox);
            this.Controls.Add(this.thetaHourBox);
            this.Controls.Add(this.thetaMinBox);
            this.Controls.Add(this.CancButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.rvLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameBox);
            this.Controls.Add(this.radialVelocityBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StarInputForm";
            this.Text = "Star Data (ICRS)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
