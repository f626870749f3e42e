namespace ElriRo.Installer
{
    partial class ComponentInstaller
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
            this.TotalLeftLabel = new System.Windows.Forms.Label();
            this.TotalRightLabel = new System.Windows.Forms.Label();
            this.TotalProgressBar = new System.Windows.Forms.ProgressBar();
            this.CurrentLeftLabel = new System.Windows.Forms.Label();
            this.CurrentRightLabel = new System.Windows.Forms.Label();
            this.CurrentProgressBar = new System.Windows.Forms.ProgressBar();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.FinishButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TotalLeftLabel
            // 
            this.TotalLeftLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.TotalLeftLabel.Location = new System.Drawing.Point(12, 9);
            this.TotalLeftLabel.Name = "TotalLeftLabel";
            this.TotalLeftLabel.Size = new System.Drawing.Size(300, 13);
            this.TotalLeftLabel.TabIndex = 0;
            this.TotalLeftLabel.Text = "";
            // 
            // TotalRightLabel
            // 
            this.TotalRightLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.TotalRightLabel.Location = new System.Drawing.Point(318, 9);
            this.TotalRightLabel.Name = "TotalRightLabel";
            this.TotalRightLabel.Size = new System.Drawing.Size(210, 13);
            this.TotalRightLabel.TabIndex = 1;
            this.TotalRightLabel.Text = "";
            this.TotalRightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TotalProgressBar
            // 
            this.TotalProgressBar.Location = new System.Drawing.Point(12, 25);
            this.TotalProgressBar.Name = "TotalProgressBar";
            this.TotalProgressBar.Size = new System.Drawing.Size(516, 23);
            this.TotalProgressBar.TabIndex = 2;
            // 
            // CurrentLeftLabel
            // 
            this.CurrentLeftLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.CurrentLeftLabel.Location = new System.Drawing.Point(12, 61);
            this.CurrentLeftLabel.Name = "CurrentLeftLabel";
            this.CurrentLeftLabel.Size = new System.Drawing.Size(300, 13);
            this.CurrentLeftLabel.TabIndex = 3;
            this.CurrentLeftLabel.Text = "";
            // 
            // CurrentRightLabel
            // 
            this.CurrentRightLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.CurrentRightLabel.Location = new System.Drawing.Point(318, 61);
            this.CurrentRightLabel.Name = "CurrentRightLabel";
            this.CurrentRightLabel.Size = new System.Drawing.Size(210, 13);
            this.CurrentRightLabel.TabIndex = 4;
            this.CurrentRightLabel.Text = "";
            this.CurrentRightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CurrentProgressBar
            // 
            this.CurrentProgressBar.Location = new System.Drawing.Point(12, 77);
            this.CurrentProgressBar.Name = "CurrentProgressBar";
            this.CurrentProgressBar.Size = new System.Drawing.Size(516, 23);
            this.CurrentProgressBar.TabIndex = 5;
            // 
            // ResultLabel
            // 
            this.ResultLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.ResultLabel.Location = new System.Drawing.Point(12, 113);
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new System.Drawing.Size(438, 40);
            this.ResultLabel.TabIndex = 6;
            this.ResultLabel.Text = "";
            // 
            // FinishButton
            // 
            this.FinishButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(26)))), ((int)(((byte)(86)))));
            this.FinishButton.Enabled = false;
            this.FinishButton.FlatAppearance.BorderSize = 0;
            this.FinishButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FinishButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.FinishButton.Location = new System.Drawing.Point(453, 130);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(75, 23);
            this.FinishButton.TabIndex = 7;
            this.FinishButton.Text = "Finish";
            this.FinishButton.UseVisualStyleBackColor = false;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // ComponentInstaller
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(63)))));
            this.ClientSize = new System.Drawing.Size(540, 165);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.ResultLabel);
            this.Controls.Add(this.CurrentProgressBar);
            this.Controls.Add(this.CurrentRightLabel);
            this.Controls.Add(this.CurrentLeftLabel);
            this.Controls.Add(this.TotalProgressBar);
            this.Controls.Add(this.TotalRightLabel);
            this.Controls.Add(this.TotalLeftLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ComponentInstaller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Component Installer";
            this.Shown += new System.EventHandler(this.ComponentInstaller_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label TotalLeftLabel;
        private System.Windows.Forms.Label TotalRightLabel;
        private System.Windows.Forms.ProgressBar TotalProgressBar;
        private System.Windows.Forms.Label CurrentLeftLabel;
        private System.Windows.Forms.Label CurrentRightLabel;
        private System.Windows.Forms.ProgressBar CurrentProgressBar;
        private System.Windows.Forms.Label ResultLabel;
        private System.Windows.Forms.Button FinishButton;
    }
}
