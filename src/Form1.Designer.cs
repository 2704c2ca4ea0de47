using System;
using System.Windows.Forms;
using System.Drawing;


using HirosePS.SofaJpl;

namespace
Lunar
{
partial class Form1
{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.topocenterButton = new System.Windows.Forms.Button();
        	this.timeButton = new System.Windows.Forms.Button();
        	this.body1Group = new System.Windows.Forms.GroupBox();
        	this.moonCenterOfLightBox = new System.Windows.Forms.CheckBox();
        	this.moonDistLimbCombo = new System.Windows.Forms.ComboBox();
        	this.moonAltLimbCombo = new System.Windows.Forms.ComboBox();
        	this.moonSecLabel = new System.Windows.Forms.Label();
        	this.moonSecBox = new System.Windows.Forms.TextBox();
        	this.moonMinLabel = new System.Windows.Forms.Label();
        	this.moonMinBox = new System.Windows.Forms.TextBox();
        	this.moonDegLabel = new System.Windows.Forms.Label();
        	this.moonDegBox = new System.Windows.Forms.TextBox();
        	this.body2Group = new System.Windows.Forms.GroupBox();
        	this.sunCenterOfLightBox = new System.Windows.Forms.CheckBox();
        	this.sunDistLimbCombo = new System.Windows.Forms.ComboBox();
        	this.sunAltLimbCombo = new System.Windows.Forms.ComboBox();
        	this.sunSecBox = new System.Windows.Forms.TextBox();
        	this.sunMinBox = new System.Windows.Forms.TextBox();
        	this.sunDegBox = new System.Windows.Forms.TextBox();
        	this.lunarDistGroup = new System.Windows.Forms.GroupBox();
        	this.distSecBox = new System.Windows.Forms.TextBox();
        	this.distMinBox = new System.Windows.Forms.TextBox();
        	this.distDegBox = new System.Windows.Forms.TextBox();
        	this.okButton = new System.Windows.Forms.Button();
        	this.solveTimeBox = new System.Windows.Forms.CheckBox();
        	this.unitsComboBox = new System.Windows.Forms.ComboBox();
        	this.precisionBox = new System.Windows.Forms.TextBox();
        	this.precisionUnitsLabel = new System.Windows.Forms.Label();
        	this.body2Button = new System.Windows.Forms.Button();
        	this.body1Button = new System.Windows.Forms.Button();
        	this.solarEclipseCheck = new System.Windows.Forms.CheckBox();
        	this.unitsGroup = new System.Windows.Forms.GroupBox();
        	this.dipCheckBox = new System.Windows.Forms.CheckBox();
        	this.horizonsBox = new System.Windows.Forms.CheckBox();
        	this.body1Group.SuspendLayout();
        	this.body2Group.SuspendLayout();
        	this.lunarDistGroup.SuspendLayout();
        	this.unitsGroup.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// topocenterButton
        	// 
        	this.topocenterButton.Location = new System.Drawing.Point(252, 26);
        	this.topocenterButton.Name = "topocenterButton";
        	this.topocenterButton.Size = new System.Drawing.Size(75, 23);
        	this.topocenterButton.TabIndex = 2;
        	this.topocenterButton.Text = "Topocenter";
        	this.topocenterButton.UseVisualStyleBackColor = true;
        	this.topocenterButton.Click += new System.EventHandler(this.positionButton_Click);
        	// 
        	// timeButton
        	// 
        	this.timeButton.Location = new System.Drawing.Point(350, 26);
        	this.timeButton.Name = "timeButton";
        	this.timeButton.Size = new System.Drawing.Size(75, 23);
        	this.timeButton.TabIndex = 3;
        	this.timeButton.Text = "Time";
        	this.timeButton.UseVisualStyleBackColor = true;
        	this.timeButton.Click += new System.EventHandler(this.timeButton_Click);
        	// 
        	// body1Group
        	// 
        	this.body1Group.Controls.Add(this.moonCenterOfLightBox);
        	this.body1Group.Controls.Add(this.moonDistLimbCombo);
        	this.body1Group.Controls.Add(this.moonAltLimbCombo);
        	this.body1Group.Controls.Add(this.moonSecLabel);
        	this.body1Group.Controls.Add(this.moonSecBox);
        	this.body1Group.Controls.Add(this.moonMinLabel);
        	this.body1Group.Controls.Add(this.moonMinBox);
        	this.body1Group.Controls.Add(this.moonDegLabel);
        	this.body1Group.Controls.Add(this.moonDegBox);
        	this.body1Group.Location = new System.Drawing.Point(25, 69);
        	this.body1Group.Name = "body1Group";
        	this.body1Group.Size = new System.Drawing.Size(400, 100);
        	this.body1Group.TabIndex = 4;
        	this.body1Group.TabStop = false;
        	this.body1Group.Text = "Body #1";
        	// 
        	// moonCenterOfLightBox
        	// 
        	this.moonCenterOfLightBox.AutoSize = true;
        	this.moonCenterOfLightBox.Location = new System.Drawing.Point(8, 62);
        	this.moonCenterOfLightBox.Name = "moonCenterOfLightBox";
        	this.moonCenterOfLightBox.Size = new System.Drawing.Size(90, 17);
        	this.moonCenterOfLightBox.TabIndex = 5;
        	this.moonCenterOfLightBox.Text = "center of light";
        	this.moonCenterOfLightBox.UseVisualStyleBackColor = true;
        	// 
        	// moonDistLimbCombo
        	// 
        	this.moonDistLimbCombo.FormattingEnabled = true;
        	this.moonDistLimbCombo.Location = new System.Drawing.Point(305, 26);
        	this.moonDistLimbCombo.Name = "moonDistLimbCombo";
        	this.moonDistLimbCombo.Size = new System.Drawing.Size(60, 21);
        	this.moonDistLimbCombo.TabIndex = 4;
        	this.moonDistLimbCombo.SelectedIndexChanged += new System.EventHandler(this.moonLimb_Change);
        	// 
        	// moonAltLimbCombo
        	// 
        	this.moonAltLimbCombo.FormattingEnabled = true;
        	this.moonAltLimbCombo.Location = new System.Drawing.Point(229, 26);
        	this.moonAltLimbCombo.Name = "moonAltLimbCombo";
        	this.moonAltLimbCombo.Size = new System.Drawing.Size(60, 21);
        	this.moonAltLimbCombo.TabIndex = 3;
        	this.moonAltLimbCombo.SelectedIndexChanged += new System.EventHandler(this.moonLimb_Change);
        	// 
        	// moonSecLabel
        	// 
        	this.moonSecLabel.AutoSize = true;
        	this.moonSecLabel.Location = new System.Drawing.Point(192, 29);
        	this.moonSecLabel.Name = "moonSecLabel";
        	this.moonSecLabel.Size = new System.Drawing.Size(11, 13);
        	this.moonSecLabel.TabIndex = 5;
        	this.moonSecLabel.Text = "″";
        	// 
        	// moonSecBox
        	// 
        	this.moonSecBox.Location = new System.Drawing.Point(155, 26);
        	this.moonSecBox.Name = "moonSecBox";
        	this.moonSecBox.Size = new System.Drawing.Size(31, 20);
        	this.moonSecBox.TabIndex = 2;
        	this.moonSecBox.Text = "59.9";
        	// 
        	// moonMinLabel
        	// 
        	this.moonMinLabel.AutoSize = true;
        	this.moonMinLabel.Location = new System.Drawing.Point(138, 29);
        	this.moonMinLabel.Name = "moonMinLabel";
        	this.moonMinLabel.Size = new System.Drawing.Size(11, 13);
        	this.moonMinLabel.TabIndex = 3;
        	this.moonMinLabel.Text = "′";
        	// 
        	// moonMinBox
        	// 
        	this.moonMinBox.Location = new System.Drawing.Point(88, 26);
        	this.moonMinBox.Name = "moonMinBox";
        	this.moonMinBox.Size = new System.Drawing.Size(44, 20);
        	this.moonMinBox.TabIndex = 1;
        	this.moonMinBox.Text = "59.999";
        	// 
        	// moonDegLabel
        	// 
        	this.moonDegLabel.AutoSize = true;
        	this.moonDegLabel.Location = new System.Drawing.Point(71, 29);
        	this.moonDegLabel.Name = "moonDegLabel";
        	this.moonDegLabel.Size = new System.Drawing.Size(11, 13);
        	this.moonDegLabel.TabIndex = 2;
        	this.moonDegLabel.Text = "°";
        	// 
        	// moonDegBox
        	// 
        	this.moonDegBox.Location = new System.Drawing.Point(8, 26);
        	this.moonDegBox.Name = "moonDegBox";
        	this.moonDegBox.Size = new System.Drawing.Size(57, 20);
        	this.moonDegBox.TabIndex = 0;
        	this.moonDegBox.Text = "88.88888";
        	// 
        	// body2Group
        	// 
        	this.body2Group.Controls.Add(this.sunCenterOfLightBox);
        	this.body2Group.Controls.Add(this.sunDistLimbCombo);
        	this.body2Group.Controls.Add(this.sunAltLimbCombo);
        	this.body2Group.Controls.Add(this.sunSecBox);
        	this.body2Group.Controls.Add(this.sunMinBox);
        	this.body2Group.Controls.Add(this.sunDegBox);
        	this.body2Group.Location = new System.Drawing.Point(25, 189);
        	this.body2Group.Name = "body2Group";
        	this.body2Group.Size = new System.Drawing.Size(400, 100);
        	this.body2Group.TabIndex = 5;
        	this.body2Group.TabStop = false;
        	this.body2Group.Text = "Body #2";
        	// 
        	// sunCenterOfLightBox
        	// 
        	this.sunCenterOfLightBox.AutoSize = true;
        	this.sunCenterOfLightBox.Location = new System.Drawing.Point(8, 65);
        	this.sunCenterOfLightBox.Name = "sunCenterOfLightBox";
        	this.sunCenterOfLightBox.Size = new System.Drawing.Size(90, 17);
        	this.sunCenterOfLightBox.TabIndex = 5;
        	this.sunCenterOfLightBox.Text = "center of light";
        	this.sunCenterOfLightBox.UseVisualStyleBackColor = true;
        	// 
        	// sunDistLimbCombo
        	// 
        	this.sunDistLimbCombo.FormattingEnabled = true;
        	this.sunDistLimbCombo.Location = new System.Drawing.Point(305, 27);
        	this.sunDistLimbCombo.Name = "sunDistLimbCombo";
        	this.sunDistLimbCombo.Size = new System.Drawing.Size(60, 21);
        	this.sunDistLimbCombo.TabIndex = 4;
        	this.sunDistLimbCombo.SelectedIndexChanged += new System.EventHandler(this.sunLimb_Change);
        	// 
        	// sunAltLimbCombo
        	// 
        	this.sunAltLimbCombo.FormattingEnabled = true;
        	this.sunAltLimbCombo.Location = new System.Drawing.Point(227, 27);
        	this.sunAltLimbCombo.Name = "sunAltLimbCombo";
        	this.sunAltLimbCombo.Size = new System.Drawing.Size(60, 21);
        	this.sunAltLimbCombo.TabIndex = 3;
        	this.sunAltLimbCombo.SelectedIndexChanged += new System.EventHandler(this.sunLimb_Change);
        	// 
        	// sunSecBox
        	// 
        	this.sunSecBox.Location = new System.Drawing.Point(155, 27);
        	this.sunSecBox.Name = "sunSecBox";
        	this.sunSecBox.Size = new System.Drawing.Size(31, 20);
        	this.sunSecBox.TabIndex = 2;
        	this.sunSecBox.Text = "59";
        	// 
        	// sunMinBox
        	// 
        	this.sunMinBox.Location = new System.Drawing.Point(88, 27);
        	this.sunMinBox.Name = "sunMinBox";
        	this.sunMinBox.Size = new System.Drawing.Size(44, 20);
        	this.sunMinBox.TabIndex = 1;
        	this.sunMinBox.Text = "59";
        	// 
        	// sunDegBox
        	// 
        	this.sunDegBox.Location = new System.Drawing.Point(8, 27);
        	this.sunDegBox.Name = "sunDegBox";
        	this.sunDegBox.Size = new System.Drawing.Size(57, 20);
        	this.sunDegBox.TabIndex = 0;
        	this.sunDegBox.Text = "88";
        	// 
        	// lunarDistGroup
        	// 
        	this.lunarDistGroup.Controls.Add(this.distSecBox);
        	this.lunarDistGroup.Controls.Add(this.distMinBox);
        	this.lunarDistGroup.Controls.Add(this.distDegBox);
        	this.lunarDistGroup.Location = new System.Drawing.Point(25, 309);
        	this.lunarDistGroup.Name = "lunarDistGroup";
        	this.lunarDistGroup.Size = new System.Drawing.Size(200, 60);
        	this.lunarDistGroup.TabIndex = 6;
        	this.lunarDistGroup.TabStop = false;
        	this.lunarDistGroup.Text = "lunar distance";
        	// 
        	// distSecBox
        	// 
        	this.distSecBox.Location = new System.Drawing.Point(162, 23);
        	this.distSecBox.Name = "distSecBox";
        	this.distSecBox.Size = new System.Drawing.Size(31, 20);
        	this.distSecBox.TabIndex = 2;
        	this.distSecBox.Text = "59.9";
        	// 
        	// distMinBox
        	// 
        	this.distMinBox.Location = new System.Drawing.Point(88, 23);
        	this.distMinBox.Name = "distMinBox";
        	this.distMinBox.Size = new System.Drawing.Size(44, 20);
        	this.distMinBox.TabIndex = 1;
        	this.distMinBox.Text = "59.999";
        	// 
        	// distDegBox
        	// 
        	this.distDegBox.Location = new System.Drawing.Point(8, 23);
        	this.distDegBox.Name = "distDegBox";
        	this.distDegBox.Size = new System.Drawing.Size(57, 20);
        	this.distDegBox.TabIndex = 0;
        	this.distDegBox.Text = "100.00000";
        	// 
        	// okButton
        	// 
        	this.okButton.Location = new System.Drawing.Point(331, 385);
        	this.okButton.Name = "okButton";
        	this.okButton.Size = new System.Drawing.Size(75, 23);
        	this.okButton.TabIndex = 12;
        	this.okButton.Text = "OK";
        	this.okButton.UseVisualStyleBackColor = true;
        	this.okButton.Click += new System.EventHandler(this.okButton_Click);
        	// 
        	// solveTimeBox
        	// 
        	this.solveTimeBox.AutoSize = true;
        	this.solveTimeBox.Location = new System.Drawing.Point(198, 389);
        	this.solveTimeBox.Name = "solveTimeBox";
        	this.solveTimeBox.Size = new System.Drawing.Size(88, 17);
        	this.solveTimeBox.TabIndex = 10;
        	this.solveTimeBox.Text = "solve for time";
        	this.solveTimeBox.UseVisualStyleBackColor = true;
        	// 
        	// unitsComboBox
        	// 
        	this.unitsComboBox.FormattingEnabled = true;
        	this.unitsComboBox.Location = new System.Drawing.Point(19, 23);
        	this.unitsComboBox.Name = "unitsComboBox";
        	this.unitsComboBox.Size = new System.Drawing.Size(57, 21);
        	this.unitsComboBox.TabIndex = 0;
        	this.unitsComboBox.SelectedIndexChanged += new System.EventHandler(this.unitsComboBox_SelectedIndexChanged);
        	// 
        	// precisionBox
        	// 
        	this.precisionBox.Location = new System.Drawing.Point(95, 23);
        	this.precisionBox.Name = "precisionBox";
        	this.precisionBox.Size = new System.Drawing.Size(51, 20);
        	this.precisionBox.TabIndex = 1;
        	this.precisionBox.Text = ".00000";
        	// 
        	// precisionUnitsLabel
        	// 
        	this.precisionUnitsLabel.AutoSize = true;
        	this.precisionUnitsLabel.Location = new System.Drawing.Point(152, 26);
        	this.precisionUnitsLabel.Name = "precisionUnitsLabel";
        	this.precisionUnitsLabel.Size = new System.Drawing.Size(25, 13);
        	this.precisionUnitsLabel.TabIndex = 2;
        	this.precisionUnitsLabel.Text = "deg";
        	// 
        	// body2Button
        	// 
        	this.body2Button.Location = new System.Drawing.Point(144, 26);
        	this.body2Button.Name = "body2Button";
        	this.body2Button.Size = new System.Drawing.Size(75, 23);
        	this.body2Button.TabIndex = 1;
        	this.body2Button.Text = "Body #2";
        	this.body2Button.UseVisualStyleBackColor = true;
        	this.body2Button.Click += new System.EventHandler(this.body2Button_Click);
        	// 
        	// body1Button
        	// 
        	this.body1Button.Location = new System.Drawing.Point(25, 26);
        	this.body1Button.Name = "body1Button";
        	this.body1Button.Size = new System.Drawing.Size(75, 23);
        	this.body1Button.TabIndex = 0;
        	this.body1Button.Text = "Body #1";
        	this.body1Button.UseVisualStyleBackColor = true;
        	this.body1Button.Click += new System.EventHandler(this.body1Button_Click);
        	// 
        	// solarEclipseCheck
        	// 
        	this.solarEclipseCheck.AutoSize = true;
        	this.solarEclipseCheck.Location = new System.Drawing.Point(25, 418);
        	this.solarEclipseCheck.Name = "solarEclipseCheck";
        	this.solarEclipseCheck.Size = new System.Drawing.Size(139, 17);
        	this.solarEclipseCheck.TabIndex = 9;
        	this.solarEclipseCheck.Text = "solar eclipse corrections";
        	this.solarEclipseCheck.UseVisualStyleBackColor = true;
        	// 
        	// unitsGroup
        	// 
        	this.unitsGroup.Controls.Add(this.unitsComboBox);
        	this.unitsGroup.Controls.Add(this.precisionBox);
        	this.unitsGroup.Controls.Add(this.precisionUnitsLabel);
        	this.unitsGroup.Location = new System.Drawing.Point(235, 309);
        	this.unitsGroup.Name = "unitsGroup";
        	this.unitsGroup.Size = new System.Drawing.Size(190, 60);
        	this.unitsGroup.TabIndex = 7;
        	this.unitsGroup.TabStop = false;
        	this.unitsGroup.Text = "angle units and precision";
        	// 
        	// dipCheckBox
        	// 
        	this.dipCheckBox.AutoSize = true;
        	this.dipCheckBox.Location = new System.Drawing.Point(198, 418);
        	this.dipCheckBox.Name = "dipCheckBox";
        	this.dipCheckBox.Size = new System.Drawing.Size(90, 17);
        	this.dipCheckBox.TabIndex = 11;
        	this.dipCheckBox.Text = "dip correction";
        	this.dipCheckBox.UseVisualStyleBackColor = true;
        	// 
        	// horizonsBox
        	// 
        	this.horizonsBox.AutoSize = true;
        	this.horizonsBox.Location = new System.Drawing.Point(25, 389);
        	this.horizonsBox.Name = "horizonsBox";
        	this.horizonsBox.Size = new System.Drawing.Size(142, 17);
        	this.horizonsBox.TabIndex = 8;
        	this.horizonsBox.Text = "JPL Horizons compatible";
        	this.horizonsBox.UseVisualStyleBackColor = true;
        	// 
        	// Form1
        	// 
        	this.AcceptButton = this.okButton;
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(456, 456);
        	this.Controls.Add(this.horizonsBox);
        	this.Controls.Add(this.dipCheckBox);
        	this.Controls.Add(this.unitsGroup);
        	this.Controls.Add(this.solarEclipseCheck);
        	this.Controls.Add(this.body1Button);
        	this.Controls.Add(this.body2Button);
        	this.Controls.Add(this.solveTimeBox);
        	this.Controls.Add(this.okButton);
        	this.Controls.Add(this.lunarDistGroup);
        	this.Controls.Add(this.body2Group);
        	this.Controls.Add(this.body1Group);
        	this.Controls.Add(this.timeButton);
        	this.Controls.Add(this.topocenterButton);
        	this.Name = "Form1";
        	this.Text = "Lunar 4.4";
        	this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
        	this.body1Group.ResumeLayout(false);
        	this.body1Group.PerformLayout();
        	this.body2Group.ResumeLayout(false);
        	this.body2Group.PerformLayout();
        	this.lunarDistGroup.ResumeLayout(false);
        	this.lunarDistGroup.PerformLayout();
        	this.unitsGroup.ResumeLayout(false);
        	this.unitsGroup.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        
        #endregion

        private Button topocenterButton;
        private Button timeButton;
        
        private GroupBox body1Group;
        private Label moonSecLabel;
        private TextBox moonSecBox;
        private Label moonMinLabel;
        private TextBox moonMinBox;
        private Label moonDegLabel;
        private TextBox moonDegBox;

        private GroupBox body2Group;
        private TextBox sunSecBox;
        private TextBox sunMinBox;
        private TextBox sunDegBox;

        private GroupBox lunarDistGroup;
        private TextBox distSecBox;
        private TextBox distMinBox;
        private TextBox distDegBox;
        
        private Button okButton;
        private CheckBox solveTimeBox;
        private ComboBox unitsComboBox;
        private TextBox precisionBox;
        private Label precisionUnitsLabel;
        private Button body2Button;
        private Button body1Button;
        private ComboBox moonDistLimbCombo;
        private ComboBox moonAltLimbCombo;
        private ComboBox sunDistLimbCombo;
        private ComboBox sunAltLimbCombo;
        private CheckBox solarEclipseCheck;
        private GroupBox unitsGroup;
        private CheckBox dipCheckBox;
        private CheckBox moonCenterOfLightBox;
        private CheckBox sunCenterOfLightBox;
        private CheckBox horizonsBox;
}
}
