/*
 * Lets the user pick the observed body in one of three ways: a solar system body from the JPL
 * ephemeris, a named star looked up in two VOTable files, or a star typed in through
 * StarInputForm. The constructor loads both star files once; Search filters the loaded names into
 * the list box by substring. OkButton_Click records the body's name and kind and sets _ok, and
 * only after that may GetBody be called, which builds a JplBody, a HipparcosStar or the typed-in
 * star depending on which radio button is checked. Save and Restore carry the ephemeris file's
 * directory and name through UserSettings.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using HirosePS.SofaJpl;

namespace Lunar
{
    internal class BodySelectForm : System.Windows.Forms.Form
    {
        // Type to hold a star names element (put in search results).
        private class starNamesElement
        {
            private string _designation;
            private float _magnitude;
            private int _hipNumber;

            /// <summary>
            /// Rows read from the names file always get a Hipparcos number here, because
            /// readStarNames skips rows whose Hipparcos cell is empty.
            /// </summary>
            public starNamesElement(string designation, int hipNumber, float magnitude)
            {
                _designation = designation;
                _hipNumber = hipNumber;
                _magnitude = magnitude;
            }

            // Used only for search.
            public starNamesElement(string designation)
            {
                _designation = designation;
            }

            // properties
            public string Designation { get { return _designation; } }
            public int HipNumber { get { return _hipNumber; } }
            public float Magnitude { get { return _magnitude; } }

            // comparison is done entirely on the basis of designation.
            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                // Matching is by substring, and the direction matters: "NAME
                // FOMALHAUT".Equals("FOMALHAUT") is true, but the reverse call is false.
                return (obj is starNamesElement &&
                        _designation.Contains(((starNamesElement)obj)._designation));
            }

            // required by C# in the case where you implement an equals method.
            public override int GetHashCode()
            {
                return _designation.GetHashCode();
            }

            // provide representative string in search results.
            public override string ToString()
            {
                // Magnitude is rounded to one decimal, so the default item shows as "1.2 / NAME
                // FOMALHAUT".
                return string.Format("{0:f1} / {1}", _magnitude, _designation);
            }
        } // end of class starNamesElement

        // Type to hold a solar system body for the combo box.
        private class _jplPlanet
        {
            private string _name;
            private JplEphemeris.Body _number;

            public _jplPlanet(string name, JplEphemeris.Body number)
            {
                _name = name;
                _number = number;
            }

            /// <summary>
            /// The combo box shows this text, and FindString in the constructor matches against it.
            /// </summary>
            public override string ToString()
            {
                return _name;
            }

            public string Name { get { return _name; } }
            public JplEphemeris.Body JplBody { get { return _number; } }
        } // end of class _jplPlanet
        

        // start of enclosing class BodySelectForm

        private const int _starsInitialCapacity = 350;
        /// <summary>
        /// starNamesElement items in file order; starSearchButton_Click scans it linearly, so order
        /// does not matter here.
        /// </summary>
        private ArrayList _starNames;
        /// <summary>
        /// StarCatalogEntry items in file order. GetBody searches it with BinarySearch, which works
        /// only if the file is already sorted by whatever StarCatalogEntry compares on.
        /// </summary>
        private ArrayList _starCat;
        /// <summary>
        /// Set only by OkButton_Click; GetBody throws while it is false.
        /// </summary>
        private bool _ok;
        private string _bodyName;
        private bool _isPlanet;
        private bool _isMoon;
        /// <summary>
        /// Relative name, so the file is opened relative to the process's current directory.
        /// </summary>
        private string _starNamesFilename = "star_names.vot";
        private static string _starCatFilename = "star_cat.vot";
        private OpenFileDialog _ephFileDialog = new OpenFileDialog();
        private JplToolDialog _jplToolDialog = new JplToolDialog();
        private StarInputForm _starInputDialog = new StarInputForm();
        /// <summary>
        /// Order here is the order in the combo box.
        /// </summary>
        private _jplPlanet[] _jplPlanets = new _jplPlanet[] 
            {new _jplPlanet("Sun", JplEphemeris.Body.Sun),
             new _jplPlanet("Moon", JplEphemeris.Body.Moon),
             new _jplPlanet("Mercury", JplEphemeris.Body.Mercury),
             new _jplPlanet("Venus", JplEphemeris.Body.Venus),
             new _jplPlanet("Mars", JplEphemeris.Body.Mars),
             new _jplPlanet("Jupiter", JplEphemeris.Body.Jupiter),
             new _jplPlanet("Saturn", JplEphemeris.Body.Saturn),
             new _jplPlanet("Uranus", JplEphemeris.Body.Uranus),
             new _jplPlanet("Neptune", JplEphemeris.Body.Neptune),
             new _jplPlanet("Pluto", JplEphemeris.Body.Pluto)
             };
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancButton;
        private System.Windows.Forms.ComboBox planetComboBox;
        private System.Windows.Forms.Button jplFileButton;
        private System.Windows.Forms.Button jplToolsButton;
        private System.Windows.Forms.RadioButton solarSystemButton;
        private System.Windows.Forms.RadioButton starButton;
        private System.Windows.Forms.TextBox starNameBox;
        private System.Windows.Forms.Button starSearchButton;
        private System.Windows.Forms.ListBox starListBox;
        private System.Windows.Forms.Label starDesignationLabel;
        private System.Windows.Forms.Label starListLabel;
        private System.Windows.Forms.RadioButton star2RadioButton;
        private System.Windows.Forms.Button starDataButton;


        /// <summary>
        /// enableMoon true means the caller needs the Moon, which requires an ephemeris file: Moon
        /// is preselected and selection and OK stay disabled until a file is opened. False removes
        /// Moon, disables the ephemeris buttons and preselects Sun.
        /// </summary>
        public BodySelectForm(bool enableMoon)
        {
            InitializeComponent();

            _ephFileDialog.AddExtension = false;
            _ephFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            _ephFileDialog.Multiselect = false;
            _ephFileDialog.RestoreDirectory = true;
            _ephFileDialog.Title = "JPL Ephemeris";

            planetComboBox.Items.AddRange(_jplPlanets);

            if (enableMoon)
                planetComboBox.SelectedIndex = planetComboBox.FindString("Moon");
            else
            {
                // delete moon from list and force usable values
                planetComboBox.Items.RemoveAt(planetComboBox.FindString("Moon"));
                jplFileButton.Enabled = false;
                jplToolsButton.Enabled = false;
                planetComboBox.SelectedIndex = planetComboBox.FindString("Sun");                
            }

            starNameBox.Text = "Fomalhaut";
            starListBox.Items.Add(new starNamesElement("NAME FOMALHAUT", 113368, (float)1.16));
            starListBox.SelectedIndex = 0;
            // All three radio buttons sit in the same container, so checking one unchecks the
            // others and raises their CheckedChanged. Checking star2, then star, then solar system
            // runs every handler once, leaving the star controls and starDataButton disabled and
            // the planet combo enabled.
            star2RadioButton.Checked = true;

            starButton.Checked = true;
            solarSystemButton.Checked = true;

            if (enableMoon)
            {
                // Undone by ephemFileButton_Click once a file has been chosen.
                solarSystemButton.Enabled = false;
                planetComboBox.Enabled = false;
                starButton.Enabled = false;
                star2RadioButton.Enabled = false;
                OkButton.Enabled = false;
            }

            _starNames = new ArrayList(_starsInitialCapacity);
            // Both files are read in the constructor, so a missing or malformed file makes
            // construction throw.
            readStarNames();

            _starCat = new ArrayList(_starsInitialCapacity);
            readStarCat();

        }

        /// <summary>
        /// The branch follows the radio button checked now, not the one at OK time, so the caller
        /// should call this right after the dialog returns OK.
        /// </summary>
        public Body GetBody()
        {
            if (!_ok)
                throw new Exception("No body selected.");

            if (solarSystemButton.Checked)
                return new JplBody(((_jplPlanet)planetComboBox.SelectedItem).JplBody, 
                                Program.JplEphemeris, Program.Accuracy);

            if (starButton.Checked)
            {
                // cast from object to starNamesElement
                starNamesElement item = (starNamesElement)starListBox.SelectedItem;

                // search the catalog by Hipparcos number.
                int index = _starCat.BinarySearch(new StarCatalogEntry(item.HipNumber));
                // BinarySearch returns a negative value when no entry matches the Hipparcos
                // number.
                if (index < 0)
                    throw new Exception(string.Format("Can't find {0} in star catalog", item.Designation));

                StarCatalogEntry entry = (StarCatalogEntry)_starCat[index];


                return new HipparcosStar(entry.RightAscension, entry.Declination, entry.Parallax,
                                                    entry.RightAscensionPM, entry.DeclinationPM,
                                                    Program.JplEphemeris, _bodyName,
                                                    entry.CatalogNumber);
            }
            else
                return _starInputDialog.GetStar();
        }

        // required for combo box identification of selected item.
        public override string ToString()
        {
            // Null until OK has been pressed, since _bodyName is set only there.
            return BodyName;
        }


        // properties
        public bool OK { get { return _ok; } }
        public string BodyName { get { return _bodyName; } }
        /// <summary>
        /// True for every solar system body except the Sun, so it is also true for the Moon.
        /// </summary>
        public bool IsPlanetOrMoon { get { return _isPlanet; } }
        public bool IsMoon { get { return _isMoon; } }
        /// <summary>
        /// This is the shared Program.JplEphemeris, which ephemFileButton_Click replaces for the
        /// whole program.
        /// </summary>
        public JplEphemeris JplEphemeris { get { return Program.JplEphemeris; } }


        private void readStarNames()
        {
            starNamesElement item;

            // Each row is expected to hold designation, Hipparcos cell and magnitude as its first
            // three cells; any further cells are skipped.
            XmlReader reader = XmlReader.Create(_starNamesFilename);

            goToVotableRow1(reader);

            // read till end
            do
            {
                if (!(reader.ReadToDescendant("TD")))
                    throw new Exception("Failed to find designation <TD>.");

                // designations are kept in upper case for searching.
                string designation = reader.ReadElementContentAsString().ToUpper();

                // ReadElementContentAsString leaves the reader on the next sibling, so the next
                // cell must follow directly.
                if (!(reader.IsStartElement("TD")))
                    throw new Exception("Can't find Hipparcos number <TD>.");

                string hipString = reader.ReadElementContentAsString();

                if (!(reader.IsStartElement("TD")))
                    throw new Exception("Can't find magnitude.");

                float magnitude;
                int hipNumber;
                // An empty magnitude cell cannot be parsed as a float, so every row, even one
                // without a Hipparcos number, needs a numeric magnitude.
                magnitude = reader.ReadElementContentAsFloat();
                if (hipString != string.Empty)
                {
                    // The first four characters of the Hipparcos cell are dropped and the rest
                    // must parse as an integer.
                    hipNumber = int.Parse(hipString.Substring(4));
                    item = new starNamesElement(designation, hipNumber, magnitude);
                    _starNames.Add(item);
                }
                // Skips whatever cells remain; the row loop then moves to the next TR and stops
                // when none follows.
                do { } while (reader.ReadToNextSibling("TD"));
                reader.ReadToNextSibling("TR");
            } while (reader.IsStartElement("TR"));
            reader.Close();
        }

        private void readStarCat()
        {
            XmlReader reader = XmlReader.Create(_starCatFilename);

            goToVotableRow1(reader);

            // read till end
            do
            {
                // Cells are read positionally, nine in a row: catalog number, two flags, right
                // ascension, declination, parallax, two proper motions, magnitude.
                if (!(reader.ReadToDescendant("TD")))
                    throw new Exception("Failed to find first <TD> in row.");

                // catalog number is the first field
                int starCatalogNumber = reader.ReadElementContentAsInt();

                // The flag cells are read as int and narrowed to byte.
                byte hipFlag = (byte)reader.ReadElementContentAsInt();
                byte inMultipleFlag = (byte)reader.ReadElementContentAsInt();
                double rightAscension = reader.ReadElementContentAsDouble();
                double declination = reader.ReadElementContentAsDouble();
                float parallax = reader.ReadElementContentAsFloat();
                float rightAscensionPM = reader.ReadElementContentAsFloat();
                float declinationPM = reader.ReadElementContentAsFloat();
                float magnitude = reader.ReadElementContentAsFloat();

                _starCat.Add(new StarCatalogEntry(rightAscension, declination,
                    rightAscensionPM, declinationPM, parallax, magnitude, starCatalogNumber,
                    hipFlag, inMultipleFlag));

                // skip any remaining fields in the row
                if (reader.IsStartElement())
                {
                    do { } while (reader.ReadToNextSibling("TD"));
                }
                reader.ReadToNextSibling("TR");

            } while (reader.IsStartElement("TR"));
            reader.Close();
        }

        /// <summary>
        /// Leaves the reader on the start tag of the first TR inside TABLEDATA, which both file
        /// readers require before their row loops.
        /// </summary>
        private void goToVotableRow1(XmlReader reader)
        {
            // Stops either at the VOTABLE start tag or at the end of the input; the next check
            // tells which.
            do { } while ((reader.Read() && !(reader.IsStartElement("VOTABLE"))));
            if (!(reader.IsStartElement("VOTABLE")))
                throw new Exception("Failed to find <VOTABLE>.");

            // RESOURCE
            if (!(reader.ReadToDescendant("RESOURCE")))
                throw new Exception("Failed to find <RESOURCE>.");

            // TABLE
            if (!(reader.ReadToDescendant("TABLE")))
                throw new Exception("Failed to find <TABLE>.");

            // Descriptive fields not used
            // DATA
            if (!(reader.ReadToDescendant("DATA")))
                throw new Exception("Failed to find <DATA>.");

            // findTABLEDATA
            if (!(reader.ReadToDescendant("TABLEDATA")))
                throw new Exception("Failed to find <TABLEDATA>.");

            if (!(reader.ReadToDescendant("TR")))
                throw new Exception("Failed to find first row of table.");
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (solarSystemButton.Checked)
            {
                _jplPlanet item = (_jplPlanet)planetComboBox.SelectedItem;
                _bodyName = item.Name; 
                // Any solar system choice other than Sun counts as a planet, Moon included.
                _isPlanet = (item.Name != "Sun");
                _isMoon = (item.Name == "Moon");
                _ok = true;
                // Setting DialogResult closes the modal dialog; the error branches below leave it
                // open so the user can correct the choice.
                this.DialogResult = DialogResult.OK;
                return;
            }
            if (starButton.Checked)
            {
                // The list is empty after a search with no match, so nothing can be selected then.
                if (starListBox.SelectedItem == null)
                {
                    _ok = false;
                    MessageBox.Show("No star is selected.", "Error");
                    return;
                }
                // The name is the designation of the selected list item, not the search text.
                _bodyName = ((starNamesElement)starListBox.SelectedItem).Designation;
                _isPlanet = false;
                _isMoon = false;
                _ok = true;
                this.DialogResult = DialogResult.OK;
                return;
            }
            // Reached only when star2RadioButton is checked; the typed-in data is used only if
            // that dialog was closed with OK.
            if (_starInputDialog.OK)
            {
                _bodyName = _starInputDialog.ToString();
                _isPlanet = false;
                _isMoon = false;
                _ok = true;
                this.DialogResult = DialogResult.OK;
                return;
            }
            else
            {
                _ok = false;
                MessageBox.Show("You did not OK out of the \"Enter Star Data\" dialog box.", "Error");
            }
        }

        private void CancButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void ephemFileButton_Click(object sender, EventArgs e)
        {
            // Opening a new file replaces the ephemeris for the whole program, not just for this
            // dialog.
            if (_ephFileDialog.ShowDialog() == DialogResult.OK)
            {
                Program.JplEphemeris = new JplEphemeris(_ephFileDialog.FileName);
                solarSystemButton.Enabled = true;
                starButton.Enabled = true;
                star2RadioButton.Enabled = true;
                OkButton.Enabled = true;
                // Checking star first unchecks the already checked solar system button, so
                // rechecking solar system raises its CheckedChanged again and re-enables the combo
                // box that the constructor disabled.
                starButton.Checked = true;
                solarSystemButton.Checked = true;
            }
        }

        private void jplToolsButton_Click(object sender, EventArgs e)
        {
            _jplToolDialog.ShowDialog();
        }

        private void starButton_CheckedChanged(object sender, EventArgs e)
        {
            if (starButton.Checked)
            {
                starDesignationLabel.Enabled = true;
                starNameBox.Enabled = true;
                starSearchButton.Enabled = true;
                starListLabel.Enabled = true;
                starListBox.Enabled = true;
                return;
            }

            // now handle unchecking the button
            starDesignationLabel.Enabled = false;
            starNameBox.Enabled = false;
            starSearchButton.Enabled = false;
            starListLabel.Enabled = false;
            starListBox.Enabled = false;
            return;
        }

        private void solarSystemButton_CheckedChanged(object sender, EventArgs e)
        {
            if (solarSystemButton.Checked)
            {
                planetComboBox.Enabled = true;
                return;
            }

            // now handle unchecking the button
            planetComboBox.Enabled = false;
            return;
        }

        private void starSearchButton_Click(object sender, EventArgs e)
        {
            // Designations are stored in upper case, so upper-casing the search text makes the
            // match case-insensitive: "fomal" finds "NAME FOMALHAUT". Empty text matches every
            // name.
            string searchString = starNameBox.Text.ToUpper();

            // Clearing drops the previous selection, so OK fails until a new result is selected.
            starListBox.Items.Clear();

            // check the designations
            starNamesElement item;
            foreach (object it in _starNames)
            {
                item = (starNamesElement)it;
                if (item.Designation.Contains(searchString))
                    starListBox.Items.Add(it);
            }
        }

        private void star2RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (star2RadioButton.Checked)
            {
                starDataButton.Enabled = true;
                return;
            }

            // now handle unchecking the button
            starDataButton.Enabled = false;
            return;
        }

        private void starDataButton_Click(object sender, EventArgs e)
        {
            _starInputDialog.ShowDialog();
        }

        public void Save(UserSettings settings)
        {
            // If no file was ever chosen, FileName is empty and the stored directory and name come
            // out empty too. A name restored from the settings has no directory of its own, so it
            // is taken with the restored InitialDirectory.
            settings.JplEphDir = _ephFileDialog.FileName == String.Empty ? String.Empty :
                Path.GetDirectoryName(Path.Combine(_ephFileDialog.InitialDirectory, _ephFileDialog.FileName));
            // An empty FileName gives an empty name, matching the empty directory above.
            settings.JplEphName = Path.GetFileName(_ephFileDialog.FileName);
        }

        public void Restore(UserSettings settings)
        {
            // Invalid settings leave the dialog's defaults from the constructor in place.
            if (settings.IsValid)
            {
                _ephFileDialog.InitialDirectory = settings.JplEphDir;
                _ephFileDialog.FileName = settings.JplEphName;
            }
        }

        #region windows form code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter and Escape to OK and Cancel, and with ControlBox
        /// off those two buttons are the only way to close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.OkButton = new System.Windows.Forms.Button();
            this.CancButton = new System.Windows.Forms.Button();
            this.planetComboBox = new System.Windows.Forms.ComboBox();
            this.jplFileButton = new System.Windows.Forms.Button();
            this.jplToolsButton = new System.Windows.Forms.Button();
            this.solarSystemButton = new System.Windows.Forms.RadioButton();
            this.starButton = new System.Windows.Forms.RadioButton();
            this.starNameBox = new System.Windows.Forms.TextBox();
            this.starSearchButton = new System.Windows.Forms.Button();
            this.starListBox = new System.Windows.Forms.ListBox();
            this.starDesignationLabel = new System.Windows.Forms.Label();
            this.starListLabel = new System.Windows.Forms.Label();
            this.star2RadioButton = new System.Windows.Forms.RadioButton();
            this.starDataButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(53, 324);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 10;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancButton
            // 
            this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancButton.Location = new System.Drawing.Point(171, 324);
            this.CancButton.Name = "CancButton";
            this.CancButton.Size = new System.Drawing.Size(75, 23);
            this.CancButton.TabIndex = 11;
            this.CancButton.Text = "Cancel";
            this.CancButton.UseVisualStyleBackColor = true;
            this.CancButton.Click += new System.EventHandler(this.CancButton_Click);
            // 
            // planetComboBox
            // 
            this.planetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.planetComboBox.FormattingEnabled = true;
            this.planetComboBox.Location = new System.Drawing.Point(154, 63);
            this.planetComboBox.Name = "planetComboBox";
            this.planetComboBox.Size = new System.Drawing.Size(92, 21);
            this.planetComboBox.TabIndex = 3;
            // 
            // jplFileButton
            // 
            this.jplFileButton.Location = new System.Drawing.Point(29, 22);
            this.jplFileButton.Name = "jplFileButton";
            this.jplFileButton.Size = new System.Drawing.Size(113, 23);
            this.jplFileButton.TabIndex = 0;
            this.jplFileButton.Text = "Open Ephemeris";
            this.jplFileButton.UseVisualStyleBackColor = true;
            this.jplFileButton.Click += new System.EventHandler(this.ephemFileButton_Click);
            // 
            // jplToolsButton
            // 
            this.jplToolsButton.Location = new System.Drawing.Point(169, 22);
            this.jplToolsButton.Name = "jplToolsButton";
            this.jplToolsButton.Size = new System.Drawing.Size(113, 23);
            this.jplToolsButton.TabIndex = 1;
            this.jplToolsButton.Text = "Ephemeris Tools";
            this.jplToolsButton.UseVisualStyleBackColor = true;
            this.jplToolsButton.Click += new System.EventHandler(this.jplToolsButton_Click);
            // 
            // solarSystemButton
            // 
            this.solarSystemButton.AutoSize = true;
            this.solarSystemButton.Location = new System.Drawing.Point(26, 64);
            this.solarSystemButton.Name = "solarSystemButton";
            this.solarSystemButton.Size = new System.Drawing.Size(108, 17);
            this.solarSystemButton.TabIndex = 2;
            this.solarSystemButton.TabStop = true;
            this.solarSystemButton.Text = "solar system body";
            this.solarSystemButton.UseVisualStyleBackColor = true;
            this.solarSystemButton.CheckedChanged += new System.EventHandler(this.solarSystemButton_CheckedChanged);
            // 
            // starButton
            // 
            this.starButton.AutoSize = true;
            this.starButton.Location = new System.Drawing.Point(26, 129);
            this.starButton.Name = "starButton";
            this.starButton.Size = new System.Drawing.Size(42, 17);
            this.starButton.TabIndex = 4;
            this.starButton.TabStop = true;
            this.starButton.Text = "star";
            this.starButton.UseVisualStyleBackColor = true;
            this.starButton.CheckedChanged += new System.EventHandler(this.starButton_CheckedChanged);
            // 
            // starNameBox
            // 
            this.starNameBox.Location = new System.Drawing.Point(79, 128);
            this.starNameBox.Name = "starNameBox";
            this.starNameBox.Size = new System.Drawing.Size(113, 20);
            this.starNameBox.TabIndex = 5;
            // 
            // starSearchButton
            // 
            this.starSearchButton.Location = new System.Drawing.Point(207, 126);
            this.starSearchButton.Name = "starSearchButton";
            this.starSearchButton.Size = new System.Drawing.Size(75, 23);
            this.starSearchButton.TabIndex = 6;
            this.starSearchButton.Text = "Search";
            this.starSearchButton.UseVisualStyleBackColor = true;
            this.starSearchButton.Click += new System.EventHandler(this.starSearchButton_Click);
            // 
            // starListBox
            // 
            this.starListBox.FormattingEnabled = true;
            this.starListBox.Location = new System.Drawing.Point(79, 184);
            this.starListBox.Name = "starListBox";
            this.starListBox.Size = new System.Drawing.Size(185, 56);
            this.starListBox.TabIndex = 7;
            // 
            // starDesignationLabel
            // 
            this.starDesignationLabel.AutoSize = true;
            this.starDesignationLabel.Location = new System.Drawing.Point(76, 112);
            this.starDesignationLabel.Name = "starDesignationLabel";
            this.starDesignationLabel.Size = new System.Drawing.Size(61, 13);
            this.starDesignationLabel.TabIndex = 12;
            this.starDesignationLabel.Text = "designation";
            // 
            // starListLabel
            // 
            this.starListLabel.AutoSize = true;
            this.starListLabel.Location = new System.Drawing.Point(76, 168);
            this.starListLabel.Name = "starListLabel";
            this.starListLabel.Size = new System.Drawing.Size(134, 13);
            this.starListLabel.TabIndex = 13;
            this.starListLabel.Text = "search results (mag/desig.)";
            // 
            // star2RadioButton
            // 
            this.star2RadioButton.AutoSize = true;
            this.star2RadioButton.Location = new System.Drawing.Point(28, 276);
            this.star2RadioButton.Name = "star2RadioButton";
            this.star2RadioButton.Size = new System.Drawing.Size(42, 17);
            this.star2RadioButton.TabIndex = 8;
            this.star2RadioButton.TabStop = true;
            this.star2RadioButton.Text = "star";
            this.star2RadioButton.UseVisualStyleBackColor = true;
            this.star2RadioButton.CheckedChanged += new System.EventHandler(this.star2RadioButton_CheckedChanged);
            // 
            // starDataButton
            // 
            this.starDataButton.Location = new System.Drawing.Point(79, 272);
            this.starDataButton.Name = "starDataButton";
            this.starDataButton.Size = new System.Drawing.Size(113, 23);
            this.starDataButton.TabIndex = 9;
            this.starDataButton.Text = "Enter Star Data";
            this.starDataButton.UseVisualStyleBackColor = true;
            this.starDataButton.Click += new System.EventHandler(this.starDataButton_Click);
            // 
            // BodySelectForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancButton;
            this.ClientSize = new System.Drawing.Size(308, 372);
            this.ControlBox = false;
            this.Controls.Add(this.starDataButton);
            this.Controls.Add(this.star2RadioButton);
            this.Controls.Add(this.starListLabel);
            this.Controls.Add(this.starDesignationLabel);
            this.Controls.Add(this.starListBox);
            this.Controls.Add(this.starSearchButton);
            this.Controls.Add(this.starNameBox);
            this.Controls.Add(this.starButton);
            this.Controls.Add(this.solarSystemButton);
            this.Controls.Add(this.jplToolsButton);
            this.Controls.Add(this.jplFileButton);
            this.Controls.Add(this.planetComboBox);
            this.Controls.Add(this.CancButton);
            this.Controls.Add(this.OkButton);
            this.Name = "BodySelectForm";
            this.Text = "Select Body";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }; // end of class BodySelectForm
}
