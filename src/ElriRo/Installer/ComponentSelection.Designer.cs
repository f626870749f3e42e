using System.Drawing;

namespace ElriRo.Installer
{
    partial class ComponentSelection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentSelection));
            this.label1 = new System.Windows.Forms.Label();
            this.ArduinoDriversCheckBox = new System.Windows.Forms.CheckBox();
            this.Usbd480DriversCheckBox = new System.Windows.Forms.CheckBox();
            this.SimHubCheckBox = new System.Windows.Forms.CheckBox();
            this.FpeDashCheckBox = new System.Windows.Forms.CheckBox();
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox = new System.Windows.Forms.CheckBox();
            this.FpeLedProfileCheckBox = new System.Windows.Forms.CheckBox();
            this.DriversGroupBox = new System.Windows.Forms.GroupBox();
            this.VocoreDriversCheckBox = new System.Windows.Forms.CheckBox();
            this.SimHubGroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.SkipButton = new System.Windows.Forms.Button();
            this.DfuDriversCheckBox = new System.Windows.Forms.CheckBox();
            this.GtMaxLedProfileCheckBox = new System.Windows.Forms.CheckBox();
            this.GtMaxDashCheckBox = new System.Windows.Forms.CheckBox();
            this.DriversGroupBox.SuspendLayout();
            this.SimHubGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(49, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(444, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select the components you would like to install.";
            // 
            // ArduinoDriversCheckBox
            // 
            this.ArduinoDriversCheckBox.AutoSize = true;
            this.ArduinoDriversCheckBox.Checked = true;
            this.ArduinoDriversCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ArduinoDriversCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.ArduinoDriversCheckBox.Location = new System.Drawing.Point(6, 19);
            this.ArduinoDriversCheckBox.Name = "ArduinoDriversCheckBox";
            this.ArduinoDriversCheckBox.Size = new System.Drawing.Size(98, 17);
            this.ArduinoDriversCheckBox.TabIndex = 1;
            this.ArduinoDriversCheckBox.Text = "Arduino Drivers";
            this.ArduinoDriversCheckBox.UseVisualStyleBackColor = true;
            // 
            // Usbd480DriversCheckBox
            // 
            this.Usbd480DriversCheckBox.AutoSize = true;
            this.Usbd480DriversCheckBox.Checked = true;
            this.Usbd480DriversCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Usbd480DriversCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.Usbd480DriversCheckBox.Location = new System.Drawing.Point(6, 42);
            this.Usbd480DriversCheckBox.Name = "Usbd480DriversCheckBox";
            this.Usbd480DriversCheckBox.Size = new System.Drawing.Size(110, 17);
            this.Usbd480DriversCheckBox.TabIndex = 2;
            this.Usbd480DriversCheckBox.Text = "USBD480 Drivers";
            this.Usbd480DriversCheckBox.UseVisualStyleBackColor = true;
            // 
            // SimHubCheckBox
            // 
            this.SimHubCheckBox.AutoSize = true;
            this.SimHubCheckBox.Checked = true;
            this.SimHubCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SimHubCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.SimHubCheckBox.Location = new System.Drawing.Point(6, 19);
            this.SimHubCheckBox.Name = "SimHubCheckBox";
            this.SimHubCheckBox.Size = new System.Drawing.Size(63, 17);
            this.SimHubCheckBox.TabIndex = 3;
            this.SimHubCheckBox.Text = "SimHub";
            this.SimHubCheckBox.UseVisualStyleBackColor = true;
            // 
            // FpeDashCheckBox
            // 
            this.FpeDashCheckBox.AutoSize = true;
            this.FpeDashCheckBox.Checked = true;
            this.FpeDashCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FpeDashCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.FpeDashCheckBox.Location = new System.Drawing.Point(6, 42);
            this.FpeDashCheckBox.Name = "FpeDashCheckBox";
            this.FpeDashCheckBox.Size = new System.Drawing.Size(154, 17);
            this.FpeDashCheckBox.TabIndex = 4;
            this.FpeDashCheckBox.Text = "IXTADOR Formula Pro Elite Dash";
            this.FpeDashCheckBox.UseVisualStyleBackColor = true;
            // 
            // IxtadorIracingAdditionalPropertiesPluginCheckBox
            // 
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.AutoSize = true;
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.Checked = true;
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.Location = new System.Drawing.Point(6, 134);
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.Name = "IxtadorIracingAdditionalPropertiesPluginCheckBox";
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.Size = new System.Drawing.Size(214, 17);
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.TabIndex = 5;
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.Text = "IXTADOR iRacing Additional Properties Plugin";
            this.IxtadorIracingAdditionalPropertiesPluginCheckBox.UseVisualStyleBackColor = true;
            // 
            // FpeLedProfileCheckBox
            // 
            this.FpeLedProfileCheckBox.AutoSize = true;
            this.FpeLedProfileCheckBox.Checked = true;
            this.FpeLedProfileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FpeLedProfileCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.FpeLedProfileCheckBox.Location = new System.Drawing.Point(6, 65);
            this.FpeLedProfileCheckBox.Name = "FpeLedProfileCheckBox";
            this.FpeLedProfileCheckBox.Size = new System.Drawing.Size(182, 17);
            this.FpeLedProfileCheckBox.TabIndex = 6;
            this.FpeLedProfileCheckBox.Text = "IXTADOR Formula Pro Elite LED Profile";
            this.FpeLedProfileCheckBox.UseVisualStyleBackColor = true;
            // 
            // DriversGroupBox
            // 
            this.DriversGroupBox.Controls.Add(this.DfuDriversCheckBox);
            this.DriversGroupBox.Controls.Add(this.VocoreDriversCheckBox);
            this.DriversGroupBox.Controls.Add(this.ArduinoDriversCheckBox);
            this.DriversGroupBox.Controls.Add(this.Usbd480DriversCheckBox);
            this.DriversGroupBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.DriversGroupBox.Location = new System.Drawing.Point(300, 79);
            this.DriversGroupBox.Name = "DriversGroupBox";
            this.DriversGroupBox.Size = new System.Drawing.Size(231, 164);
            this.DriversGroupBox.TabIndex = 7;
            this.DriversGroupBox.TabStop = false;
            this.DriversGroupBox.Text = "Drivers";
            // 
            // VocoreDriversCheckBox
            // 
            this.VocoreDriversCheckBox.AutoSize = true;
            this.VocoreDriversCheckBox.Checked = true;
            this.VocoreDriversCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VocoreDriversCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.VocoreDriversCheckBox.Location = new System.Drawing.Point(6, 65);
            this.VocoreDriversCheckBox.Name = "VocoreDriversCheckBox";
            this.VocoreDriversCheckBox.Size = new System.Drawing.Size(107, 17);
            this.VocoreDriversCheckBox.TabIndex = 3;
            this.VocoreDriversCheckBox.Text = "VOCORE Drivers";
            this.VocoreDriversCheckBox.UseVisualStyleBackColor = true;
            // 
            // SimHubGroupBox
            // 
            this.SimHubGroupBox.Controls.Add(this.GtMaxLedProfileCheckBox);
            this.SimHubGroupBox.Controls.Add(this.FpeLedProfileCheckBox);
            this.SimHubGroupBox.Controls.Add(this.SimHubCheckBox);
            this.SimHubGroupBox.Controls.Add(this.GtMaxDashCheckBox);
            this.SimHubGroupBox.Controls.Add(this.FpeDashCheckBox);
            this.SimHubGroupBox.Controls.Add(this.IxtadorIracingAdditionalPropertiesPluginCheckBox);
            this.SimHubGroupBox.ForeColor = System.Drawing.Color.White;
            this.SimHubGroupBox.Location = new System.Drawing.Point(12, 79);
            this.SimHubGroupBox.Name = "SimHubGroupBox";
            this.SimHubGroupBox.Size = new System.Drawing.Size(282, 164);
            this.SimHubGroupBox.TabIndex = 8;
            this.SimHubGroupBox.TabStop = false;
            this.SimHubGroupBox.Text = "SimHub";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label2.Location = new System.Drawing.Point(15, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(516, 30);
            this.label2.TabIndex = 9;
            this.label2.Text = "The recommended components have been selected for you. You are free to make change" +
    "s to the components before continuing.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label3.Location = new System.Drawing.Point(18, 259);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Components in bold are recommended.";
            // 
            // ContinueButton
            // 
            this.ContinueButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(26)))), ((int)(((byte)(86)))));
            this.ContinueButton.FlatAppearance.BorderSize = 0;
            this.ContinueButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ContinueButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.ContinueButton.Location = new System.Drawing.Point(456, 254);
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.Size = new System.Drawing.Size(75, 23);
            this.ContinueButton.TabIndex = 11;
            this.ContinueButton.Text = "Continue";
            this.ContinueButton.UseVisualStyleBackColor = false;
            this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // SkipButton
            // 
            this.SkipButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(43)))), ((int)(((byte)(47)))));
            this.SkipButton.FlatAppearance.BorderSize = 0;
            this.SkipButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SkipButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.SkipButton.Location = new System.Drawing.Point(375, 254);
            this.SkipButton.Name = "SkipButton";
            this.SkipButton.Size = new System.Drawing.Size(75, 23);
            this.SkipButton.TabIndex = 12;
            this.SkipButton.Text = "Skip";
            this.SkipButton.UseVisualStyleBackColor = false;
            this.SkipButton.Click += new System.EventHandler(this.SkipButton_Click);
            // 
            // DfuDriversCheckBox
            // 
            this.DfuDriversCheckBox.AutoSize = true;
            this.DfuDriversCheckBox.Checked = true;
            this.DfuDriversCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DfuDriversCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.DfuDriversCheckBox.Location = new System.Drawing.Point(6, 88);
            this.DfuDriversCheckBox.Name = "DfuDriversCheckBox";
            this.DfuDriversCheckBox.Size = new System.Drawing.Size(84, 17);
            this.DfuDriversCheckBox.TabIndex = 4;
            this.DfuDriversCheckBox.Text = "DFU Drivers";
            this.DfuDriversCheckBox.UseVisualStyleBackColor = true;
            // 
            // GtMaxLedProfileCheckBox
            // 
            this.GtMaxLedProfileCheckBox.AutoSize = true;
            this.GtMaxLedProfileCheckBox.Checked = true;
            this.GtMaxLedProfileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GtMaxLedProfileCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.GtMaxLedProfileCheckBox.Location = new System.Drawing.Point(6, 111);
            this.GtMaxLedProfileCheckBox.Name = "GtMaxLedProfileCheckBox";
            this.GtMaxLedProfileCheckBox.Size = new System.Drawing.Size(156, 17);
            this.GtMaxLedProfileCheckBox.TabIndex = 8;
            this.GtMaxLedProfileCheckBox.Text = "IXTADOR GT MAX32 LED Profile";
            this.GtMaxLedProfileCheckBox.UseVisualStyleBackColor = true;
            // 
            // GtMaxDashCheckBox
            // 
            this.GtMaxDashCheckBox.AutoSize = true;
            this.GtMaxDashCheckBox.Checked = true;
            this.GtMaxDashCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GtMaxDashCheckBox.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.GtMaxDashCheckBox.Location = new System.Drawing.Point(6, 88);
            this.GtMaxDashCheckBox.Name = "GtMaxDashCheckBox";
            this.GtMaxDashCheckBox.Size = new System.Drawing.Size(128, 17);
            this.GtMaxDashCheckBox.TabIndex = 7;
            this.GtMaxDashCheckBox.Text = "IXTADOR GT MAX32 Dash";
            this.GtMaxDashCheckBox.UseVisualStyleBackColor = true;
            // 
            // ComponentSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(63)))));
            this.ClientSize = new System.Drawing.Size(543, 285);
            this.Controls.Add(this.SkipButton);
            this.Controls.Add(this.ContinueButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SimHubGroupBox);
            this.Controls.Add(this.DriversGroupBox);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(559, 324);
            this.MinimumSize = new System.Drawing.Size(559, 324);
            this.Name = "ComponentSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Component Selector";
            this.Load += new System.EventHandler(this.ComponentSelection_Load);
            this.DriversGroupBox.ResumeLayout(false);
            this.DriversGroupBox.PerformLayout();
            this.SimHubGroupBox.ResumeLayout(false);
            this.SimHubGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ArduinoDriversCheckBox;
        private System.Windows.Forms.CheckBox Usbd480DriversCheckBox;
        private System.Windows.Forms.CheckBox SimHubCheckBox;
        private System.Windows.Forms.CheckBox FpeDashCheckBox;
        private System.Windows.Forms.CheckBox IxtadorIracingAdditionalPropertiesPluginCheckBox;
        private System.Windows.Forms.CheckBox FpeLedProfileCheckBox;
        private System.Windows.Forms.GroupBox DriversGroupBox;
        private System.Windows.Forms.GroupBox SimHubGroupBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button SkipButton;
        private System.Windows.Forms.Button ContinueButton;
        private System.Windows.Forms.CheckBox VocoreDriversCheckBox;
        private System.Windows.Forms.CheckBox DfuDriversCheckBox;
        private System.Windows.Forms.CheckBox GtMaxLedProfileCheckBox;
        private System.Windows.Forms.CheckBox GtMaxDashCheckBox;
    }
}
