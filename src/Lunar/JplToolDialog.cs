/*
 * Runs one of three JPL ephemeris operations through JplEphemeris: building a binary file from an
 * ASCII header plus ASCII data, splicing two binary files, or cutting a range of years from one
 * binary file. Checking a mode radio button restarts a step-by-step flow. Choosing input 1 enables
 * input 2, or the output in the time-slice mode. Choosing input 2 enables the output, and choosing
 * the output enables OK. The extension of input 1 is kept in filetype and filter and then applied
 * to the later file dialogs. OK dispatches on the checked mode, and each operation ends by setting
 * DialogResult to OK or Abort.
 */
using System;
using System.Text;
using System.Windows.Forms;
using HirosePS.SofaJpl;

namespace Lunar
{
    /// <summary>
    /// Converts, concatenates and slices JPL ephemeris files.
    /// </summary>
    public class JplToolDialog : Form
    {
        /// <summary>
        /// Extension of the most recent input 1 choice, without its period; it is recomputed every
        /// time input 1 is picked.
        /// </summary>
        private string filetype;
        
        /// <summary>
        /// Open-file filter built from filetype and assigned to the input 2 and output dialogs just
        /// before they are shown, so they list files with input 1's extension.
        /// </summary>
        private string filter;

        private OpenFileDialog input1Dialog = new OpenFileDialog();

        private OpenFileDialog input2Dialog = new OpenFileDialog();

        private OpenFileDialog outputDialog = new OpenFileDialog();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RadioButton asciiButton;
        private System.Windows.Forms.Button input1Button;
        private System.Windows.Forms.Button input2Button;
        private System.Windows.Forms.Button outputButton;
        private System.Windows.Forms.Label input1Label;
        private System.Windows.Forms.Label input2Label;
        private System.Windows.Forms.Label outputLabel;
        private System.Windows.Forms.RadioButton concatButton;
        private System.Windows.Forms.RadioButton timeSliceButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancButton;
        private System.Windows.Forms.TextBox beginYearTextBox;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.TextBox endYearTextBox;
        private System.Windows.Forms.Label inclusiveLabel;
        private System.Windows.Forms.Label yearLabel;

        /// <summary>
        /// Points every file dialog at the Personal folder and has each one restore the working
        /// directory afterwards. It lets the output dialog name a file that does not exist yet, and
        /// clears the designer's "-2000" years and the label texts. It also disables the file and
        /// OK buttons, so nothing runs until a mode is checked.
        /// </summary>
        public JplToolDialog()
        {
            InitializeComponent();
            this.input1Dialog.RestoreDirectory = true;
            this.input1Dialog.InitialDirectory = Environment.GetFolderPath(
                Environment.SpecialFolder.Personal);
            this.input2Dialog.RestoreDirectory = true;
            this.input2Dialog.InitialDirectory = Environment.GetFolderPath(
                Environment.SpecialFolder.Personal);
            this.outputDialog.RestoreDirectory = true;
            this.outputDialog.InitialDirectory = Environment.GetFolderPath(
                Environment.SpecialFolder.Personal);
            this.outputDialog.CheckFileExists = false;
            this.beginYearTextBox.Text = String.Empty;
            this.endYearTextBox.Text = String.Empty;
            this.input1Button.Enabled = false;
            this.input1Label.Text = String.Empty;
            this.input2Button.Enabled = false;
            this.input2Label.Text = String.Empty;
            this.outputLabel.Enabled = false;
            // The output dialog title is the designer text of outputLabel, which is never cleared
            // or changed.
            this.outputDialog.Title = this.outputLabel.Text;
            this.outputButton.Enabled = false;
            this.okButton.Enabled = false;
        }

        /// <summary>
        /// Input 1 is the ASCII header and input 2 the ASCII data. Any exception becomes the same
        /// message and DialogResult.Abort, which closes a modally shown dialog just as OK does.
        /// </summary>
        private void asciiToBinary()
        {
            try
            {
                JplEphemeris.AsciiToBinary(input1Dialog.FileName,
                    input2Dialog.FileName, outputDialog.FileName);
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("Can't open file, or bad format.", "Error", MessageBoxButtons.OK);
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Splices binary input 1 and binary input 2 into the output file, handling success and
        /// failure the same way asciiToBinary does.
        /// </summary>
        private void concatenate()
        {
            try
            {
                JplEphemeris.Splice(input1Dialog.FileName,
                    input2Dialog.FileName, outputDialog.FileName);
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("Can't open file, or bad format.", "Error", MessageBoxButtons.OK);
                this.DialogResult = DialogResult.Abort;
            }
        }

        private void timeSlice()
        {
            // Only emptiness is checked here. An empty box returns without setting DialogResult,
            // so the dialog stays open. Parsing happens before the try block, so text that is not
            // an integer throws out of this method instead of showing the message box.
            if (beginYearTextBox.Text.Length == 0 ||
                endYearTextBox.Text.Length == 0)
            {
                MessageBox.Show("Start year and end year are required.", "Error", MessageBoxButtons.OK);
                return;
            }
            JulianDate begin = new JulianDate(Int32.Parse(
                beginYearTextBox.Text), 1, 1, 0.0);
            // The end is midnight on 1 January of the year after the end year, which makes the end
            // year inclusive. For example, 1990 to 1995 cuts from 1990-01-01 0h to 1996-01-01 0h.
            JulianDate end = new JulianDate(Int32.Parse(
                endYearTextBox.Text) + 1, 1, 1, 0.0);
            try
            {
                JplEphemeris.Cut(input1Dialog.FileName, begin, end,
                    outputDialog.FileName);
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("Can't open file, or bad format.", "Error", MessageBoxButtons.OK);
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Takes the text after the last period of the whole path: "x.y.123" gives "123", and a
        /// name with no period gives an empty string.
        /// </summary>
        private string getFiletype(string filename)
        {
            int i = filename.LastIndexOf('.');

            if (i < 0)
            {
                // No period found in filename.
                return String.Empty;
            }
            else
            {
                // Return the part of the filename after the period.
                return filename.Substring(i + 1);
            }
        }
        
        /// <summary>
        /// For a filetype of "123" this yields "DE123 files (*.123)|*.123". An empty filetype
        /// yields "DE files (*.)|*.".
        /// </summary>
        private string getFilter(string filetype)
        {
            StringBuilder filter = new StringBuilder(25);
            filter.Append("DE");
            filter.Append(filetype);
            filter.Append(" files (*.");
            filter.Append(filetype);
            filter.Append(")|*.");
            filter.Append(filetype);
            return filter.ToString();
        }
        
        /// <summary>
        /// CheckedChanged fires both for the button losing the check and the one gaining it, so the
        /// guard lets only the newly chosen mode act. The reset disables every step after input 1
        /// and OK, so all files must be picked again for the new mode.
        /// </summary>
        private void asciiButton_CheckedChanged(object sender, EventArgs e)
        {
            if (asciiButton.Checked)
            {
                beginYearTextBox.Enabled = false;
                endYearTextBox.Enabled = false;
                input1Label.Enabled = true;
                input1Label.Text = "ASCII header";
                input1Dialog.Title = input1Label.Text;
                input1Button.Enabled = true;
                input2Label.Enabled = false;
                input2Button.Enabled = false;
                outputLabel.Enabled = false;
                outputButton.Enabled = false;
                okButton.Enabled = false;
            }
        }

        /// <summary>
        /// Same reset as asciiButton_CheckedChanged, with the year boxes disabled.
        /// </summary>
        private void concatButton_CheckedChanged(object sender, EventArgs e)
        {
            if (concatButton.Checked)
            {
                beginYearTextBox.Enabled = false;
                endYearTextBox.Enabled = false;
                input1Label.Enabled = true;
                input1Label.Text = "binary eph. #1";
                input1Dialog.Title = input1Label.Text;
                input1Button.Enabled = true;
                input2Label.Enabled = false;
                input2Button.Enabled = false;
                outputLabel.Enabled = false;
                outputButton.Enabled = false;
                okButton.Enabled = false;
            }
        }

        /// <summary>
        /// This is the only mode that enables the year boxes, which timeSlice reads.
        /// </summary>
        private void timeSliceButton_CheckedChanged(object sender, EventArgs e)
        {
            if (timeSliceButton.Checked)
            {
                beginYearTextBox.Enabled = true;
                endYearTextBox.Enabled = true;
                input1Label.Enabled = true;
                input1Label.Text = "binary eph.";
                input1Dialog.Title = input1Label.Text;
                input1Button.Enabled = true;
                input2Label.Enabled = false;
                input2Button.Enabled = false;
                outputLabel.Enabled = false;
                outputButton.Enabled = false;
                okButton.Enabled = false;
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves the flow as it was. This code never sets a filter on input
        /// 1's own dialog.
        /// </summary>
        private void input1Button_Click(object sender, EventArgs e)
        {
            if (input1Dialog.ShowDialog() == DialogResult.OK)
            {
                // Must run before input 2 or output is chosen, because their filters are read from
                // this state.
                filetype = getFiletype(input1Dialog.FileName);
                filter = getFilter(filetype);
                if (asciiButton.Checked)
                {
                    // ASCII to binary conversion:
                    //     Input 1 is ASCII header file.
                    //     Input 2 is ASCII ephemeris file.
                    input2Label.Enabled = true;
                    input2Label.Text = "ASCII ephemeris";
                    input2Dialog.Title = input2Label.Text;
                    input2Button.Enabled = true;
                }
                else if (concatButton.Checked)
                {
                    // Concatenate to binary ephemerides:
                    //     Input 1 is binary ephemeris #1.
                    //     Input 2 is binary ephemeris #2.
                    input2Label.Enabled = true;
                    input2Label.Text = "binary eph. #2";
                    input2Dialog.Title = input2Label.Text;
                    input2Button.Enabled = true;
                }
                else
                {
                    // Cut time slice from binary ephemeris:
                    //     Input is binary ephemeris.
                    //     There is no second input.
                    outputLabel.Enabled = true;
                    outputButton.Enabled = true;
                }
            }
        }
        
        private void input2Button_Click(object sender, EventArgs e)
        {
            // Set before showing, so a changed input 1 extension also changes this list.
            input2Dialog.Filter = filter;
            if (input2Dialog.ShowDialog() == DialogResult.OK)
            {
                // Input 1 and Input 2 are both chosen, so
                // the output can be chosen.
                outputLabel.Enabled = true;
                outputButton.Enabled = true;
            }
        }

        private void outputButton_Click(object sender, EventArgs e)
        {
            outputDialog.Filter = filter;
            if (outputDialog.ShowDialog() == DialogResult.OK)
            {
                // All files are chosen.
                okButton.Enabled = true;
            }
        }
        
        /// <summary>
        /// OK is enabled only after the output is chosen, which requires a mode to be checked
        /// first, so the final else branch means time slice.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (asciiButton.Checked)
            {
                asciiToBinary();
            }
            else if (concatButton.Checked)
            {
                concatenate();
            }
            else
            {
                // Time slice.
                timeSlice();
            }
        }

        private void cancButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape and a click both close the dialog with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose releases the designer's container; a finalizer call skips
            // managed objects.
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
        /// Designer layout that wires the three CheckedChanged handlers and four Click handlers. OK
        /// and Cancel are set as AcceptButton and CancelButton, so Enter and Escape act on them.
        /// ControlBox is off, so the title bar has no close box.
        /// </summary>
        private void InitializeComponent() {
            this.asciiButton = new System.Windows.Forms.RadioButton();
            this.input1Button = new System.Windows.Forms.Button();
            this.input2Button = new System.Windows.Forms.Button();
            this.outputButton = new System.Windows.Forms.Button();
            this.input1Label = new System.Windows.Forms.Label();
            this.input2Label = new System.Windows.Forms.Label();
            this.outputLabel = new System.Windows.Forms.Label();
            this.concatButton = new System.Windows.Forms.RadioButton();
            this.timeSliceButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancButton = new System.Windows.Forms.Button();
            this.beginYearTextBox = new System.Windows.Forms.TextBox();
            this.toLabel = new System.Windows.Forms.Label();
            this.endYearTextBox = new System.Windows.Forms.TextBox();
            this.inclusiveLabel = new System.Windows.Forms.Label();
            this.yearLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // asciiButton
            // 
            this.asciiButton.AutoSize = true;
            this.asciiButton.Location = new System.Drawing.Point(42, 24);
            this.asciiButton.Name = "asciiButton";
            this.asciiButton.Size = new System.Drawing.Size(242, 17);
            this.asciiButton.TabIndex = 0;
            this.asciiButton.TabStop = true;
            this.asciiButton.Text = "convert ASCII header and ephemeris to binary";
            this.asciiButton.UseVisualStyleBackColor = true;
            this.asciiButton.CheckedChanged += new System.EventHandler(this.asciiButton_CheckedChanged);
            // 
            // input1Button
            // 
            this.input1Button.Location = new System.Drawing.Point(42, 190);
            this.input1Button.Name = "input1Button";
            this.input1Button.Size = new System.Drawing.Size(75, 23);
            this.input1Button.TabIndex = 5;
            this.input1Button.Text = "Input 1";
            this.input1Button.UseVisualStyleBackColor = true;
            this.input1Button.Click += new System.EventHandler(this.input1Button_Click);
            // 
            // input2Button
            // 
            this.input2Button.Location = new System.Drawing.Point(145, 190);
            this.input2Button.Name = "input2Button";
            this.input2Button.Size = new System.Drawing.Size(75, 23);
            this.input2Button.TabIndex = 6;
            this.input2Button.Text = "Input 2";
            this.input2Button.UseVisualStyleBackColor = true;
            this.input2Button.Click += new System.EventHandler(this.input2Button_Click);
            // 
            // outputButton
            // 
            this.outputButton.Location = new System.Drawing.Point(252, 190);
            this.outputButton.Name = "outputButton";
            this.outputButton.Size = new System.Drawing.Size(75, 23);
            this.outputButton.TabIndex = 7;
            this.outputButton.Text = "Output";
            this.outputButton.UseVisualStyleBackColor = true;
            this.outputButton.Click += new System.EventHandler(this.outputButton_Click);
            // 
            // input1Label
            // 
            this.input1Label.AutoSize = true;
            this.input1Label.Location = new System.Drawing.Point(42, 174);
            this.input1Label.Name = "input1Label";
            this.input1Label.Size = new System.Drawing.Size(70, 13);
            this.input1Label.TabIndex = 10;
            this.input1Label.Text = "ASCII header";
            // 
            // input2Label
            // 
            this.input2Label.AutoSize = true;
            this.input2Label.Location = new System.Drawing.Point(142, 174);
            this.input2Label.Name = "input2Label";
            this.input2Label.Size = new System.Drawing.Size(85, 13);
            this.input2Label.TabIndex = 13;
            this.input2Label.Text = "ASCII ephemeris";
            // 
            // outputLabel
            // 
            this.outputLabel.AutoSize = true;
            this.outputLabel.Location = new System.Drawing.Point(249, 174);
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.Size = new System.Drawing.Size(63, 13);
            this.outputLabel.TabIndex = 16;
            this.outputLabel.Text = "binary result";
            // 
            // concatButton
            // 
            this.concatButton.AutoSize = true;
            this.concatButton.Location = new System.Drawing.Point(42, 58);
            this.concatButton.Name = "concatButton";
            this.concatButton.Size = new System.Drawing.Size(199, 17);
            this.concatButton.TabIndex = 1;
            this.concatButton.TabStop = true;
            this.concatButton.Text = "concatenate two binary ephemerides";
            this.concatButton.UseVisualStyleBackColor = true;
            this.concatButton.CheckedChanged += new System.EventHandler(this.concatButton_CheckedChanged);
            // 
            // timeSliceButton
            // 
            this.timeSliceButton.AutoSize = true;
            this.timeSliceButton.Location = new System.Drawing.Point(42, 92);
            this.timeSliceButton.Name = "timeSliceButton";
            this.timeSliceButton.Size = new System.Drawing.Size(197, 17);
            this.timeSliceButton.TabIndex = 2;
            this.timeSliceButton.TabStop = true;
            this.timeSliceButton.Text = "extract time slice of binary ephemeris";
            this.timeSliceButton.UseVisualStyleBackColor = true;
            this.timeSliceButton.CheckedChanged += new System.EventHandler(this.timeSliceButton_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(93, 240);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancButton
            // 
            this.cancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancButton.Location = new System.Drawing.Point(209, 240);
            this.cancButton.Name = "cancButton";
            this.cancButton.Size = new System.Drawing.Size(75, 23);
            this.cancButton.TabIndex = 9;
            this.cancButton.Text = "Cancel";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.cancButton_Click);
            // 
            // beginYearTextBox
            // 
            this.beginYearTextBox.Location = new System.Drawing.Point(93, 120);
            this.beginYearTextBox.Name = "beginYearTextBox";
            this.beginYearTextBox.Size = new System.Drawing.Size(34, 20);
            this.beginYearTextBox.TabIndex = 18;
            this.beginYearTextBox.Text = "-2000";
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new System.Drawing.Point(133, 123);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(16, 13);
            this.toLabel.TabIndex = 19;
            this.toLabel.Text = "to";
            // 
            // endYearTextBox
            // 
            this.endYearTextBox.Location = new System.Drawing.Point(155, 120);
            this.endYearTextBox.Name = "endYearTextBox";
            this.endYearTextBox.Size = new System.Drawing.Size(34, 20);
            this.endYearTextBox.TabIndex = 20;
            this.endYearTextBox.Text = "-2000";
            // 
            // inclusiveLabel
            // 
            this.inclusiveLabel.AutoSize = true;
            this.inclusiveLabel.Location = new System.Drawing.Point(195, 123);
            this.inclusiveLabel.Name = "inclusiveLabel";
            this.inclusiveLabel.Size = new System.Drawing.Size(48, 13);
            this.inclusiveLabel.TabIndex = 21;
            this.inclusiveLabel.Text = "inclusive";
            // 
            // yearLabel
            // 
            this.yearLabel.AutoSize = true;
            this.yearLabel.Location = new System.Drawing.Point(60, 123);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(27, 13);
            this.yearLabel.TabIndex = 22;
            this.yearLabel.Text = "year";
            // 
            // JplToolDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancButton;
            this.ClientSize = new System.Drawing.Size(368, 290);
            this.ControlBox = false;
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.inclusiveLabel);
            this.Controls.Add(this.endYearTextBox);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.beginYearTextBox);
            this.Controls.Add(this.cancButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.timeSliceButton);
            this.Controls.Add(this.concatButton);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.input2Label);
            this.Controls.Add(this.input1Label);
            this.Controls.Add(this.outputButton);
            this.Controls.Add(this.input2Button);
            this.Controls.Add(this.input1Button);
            this.Controls.Add(this.asciiButton);
            this.Name = "JplToolDialog";
            this.Text = "JPL Ephemeris Tools";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
