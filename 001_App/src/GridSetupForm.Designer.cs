namespace App
{
	public partial class GridSetupForm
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
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridSetupForm));
			this.widthBox = new System.Windows.Forms.TextBox();
            this.heightBox = new System.Windows.Forms.TextBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.heightLabel = new System.Windows.Forms.Label();
            this.modeLabel = new System.Windows.Forms.Label();
            this.modeCombo = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.shuffleCheck = new System.Windows.Forms.CheckBox();
            this.shuffleLabel = new System.Windows.Forms.Label();
            this.settingsGroup = new System.Windows.Forms.GroupBox();
            this.seedBox = new System.Windows.Forms.TextBox();
            this.timeLimitBox = new System.Windows.Forms.TextBox();
            this.scoreBox = new System.Windows.Forms.TextBox();
            this.seedLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.timeLimitLabel = new System.Windows.Forms.Label();
            this.scoreLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.sizeGroup = new System.Windows.Forms.GroupBox();
            this.columnBox = new System.Windows.Forms.TextBox();
            this.rowBox = new System.Windows.Forms.TextBox();
            this.statusBox = new System.Windows.Forms.TextBox();
            this.columnLabel = new System.Windows.Forms.Label();
            this.rowLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.optionsGroup = new System.Windows.Forms.GroupBox();
            this.autoSaveCheck = new System.Windows.Forms.CheckBox();
            this.autoSaveLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.fileLabel = new System.Windows.Forms.Label();
            this.settingsGroup.SuspendLayout();
            this.sizeGroup.SuspendLayout();
            this.optionsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // widthBox
            // 
            this.widthBox.Location = new System.Drawing.Point(49, 19);
            this.widthBox.Name = "widthBox";
            this.widthBox.Size = new System.Drawing.Size(42, 20);
            this.widthBox.TabIndex = 0;
            // 
            // heightBox
            // 
            this.heightBox.Location = new System.Drawing.Point(130, 20);
            this.heightBox.Name = "heightBox";
            this.heightBox.Size = new System.Drawing.Size(41, 20);
            this.heightBox.TabIndex = 1;
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(17, 23);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(31, 13);
            this.widthLabel.TabIndex = 2;
            this.widthLabel.Text = "Width";
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(98, 23);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(34, 13);
            this.heightLabel.TabIndex = 3;
            this.heightLabel.Text = "Height";
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Location = new System.Drawing.Point(251, 31);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(38, 13);
            this.modeLabel.TabIndex = 9;
            this.modeLabel.Text = "Special";
            // 
            // modeCombo
            // 
            this.modeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeCombo.FormattingEnabled = true;
            this.modeCombo.Location = new System.Drawing.Point(345, 27);
            this.modeCombo.Name = "modeCombo";
            this.modeCombo.Size = new System.Drawing.Size(157, 21);
            this.modeCombo.TabIndex = 10;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(19, 18);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(24, 23);
            this.okButton.TabIndex = 29;
            this.okButton.Text = "...";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // shuffleCheck
            // 
            this.shuffleCheck.AutoSize = true;
            this.shuffleCheck.Location = new System.Drawing.Point(214, 27);
            this.shuffleCheck.Name = "shuffleCheck";
            this.shuffleCheck.Size = new System.Drawing.Size(15, 14);
            this.shuffleCheck.TabIndex = 30;
            this.shuffleCheck.UseVisualStyleBackColor = true;
            // 
            // shuffleLabel
            // 
            this.shuffleLabel.AutoSize = true;
            this.shuffleLabel.Location = new System.Drawing.Point(176, 26);
            this.shuffleLabel.Name = "shuffleLabel";
            this.shuffleLabel.Size = new System.Drawing.Size(35, 13);
            this.shuffleLabel.TabIndex = 31;
            this.shuffleLabel.Text = "Solid?";
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.seedBox);
            this.settingsGroup.Controls.Add(this.timeLimitBox);
            this.settingsGroup.Controls.Add(this.scoreBox);
            this.settingsGroup.Controls.Add(this.seedLabel);
            this.settingsGroup.Controls.Add(this.nameLabel);
            this.settingsGroup.Controls.Add(this.timeLimitLabel);
            this.settingsGroup.Controls.Add(this.scoreLabel);
            this.settingsGroup.Controls.Add(this.nameBox);
            this.settingsGroup.Location = new System.Drawing.Point(14, 128);
            this.settingsGroup.Name = "settingsGroup";
            this.settingsGroup.Size = new System.Drawing.Size(498, 93);
            this.settingsGroup.TabIndex = 32;
            this.settingsGroup.TabStop = false;
            this.settingsGroup.Text = "Map Settings";
            // 
            // seedBox
            // 
            this.seedBox.Location = new System.Drawing.Point(175, 32);
            this.seedBox.Name = "seedBox";
            this.seedBox.Size = new System.Drawing.Size(71, 20);
            this.seedBox.TabIndex = 40;
            // 
            // timeLimitBox
            // 
            this.timeLimitBox.Location = new System.Drawing.Point(99, 32);
            this.timeLimitBox.Name = "timeLimitBox";
            this.timeLimitBox.Size = new System.Drawing.Size(71, 20);
            this.timeLimitBox.TabIndex = 39;
            // 
            // scoreBox
            // 
            this.scoreBox.Location = new System.Drawing.Point(22, 32);
            this.scoreBox.Name = "scoreBox";
            this.scoreBox.Size = new System.Drawing.Size(71, 20);
            this.scoreBox.TabIndex = 38;
            // 
            // seedLabel
            // 
            this.seedLabel.AutoSize = true;
            this.seedLabel.Location = new System.Drawing.Point(176, 16);
            this.seedLabel.Name = "seedLabel";
            this.seedLabel.Size = new System.Drawing.Size(41, 13);
            this.seedLabel.TabIndex = 37;
            this.seedLabel.Text = "?Choke";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(248, 16);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(43, 13);
            this.nameLabel.TabIndex = 36;
            this.nameLabel.Text = "?Night R";
            // 
            // timeLimitLabel
            // 
            this.timeLimitLabel.AutoSize = true;
            this.timeLimitLabel.Location = new System.Drawing.Point(100, 16);
            this.timeLimitLabel.Name = "timeLimitLabel";
            this.timeLimitLabel.Size = new System.Drawing.Size(43, 13);
            this.timeLimitLabel.TabIndex = 35;
            this.timeLimitLabel.Text = "?Night B";
            // 
            // scoreLabel
            // 
            this.scoreLabel.AutoSize = true;
            this.scoreLabel.Location = new System.Drawing.Point(22, 16);
            this.scoreLabel.Name = "scoreLabel";
            this.scoreLabel.Size = new System.Drawing.Size(40, 13);
            this.scoreLabel.TabIndex = 34;
            this.scoreLabel.Text = "?Day R";
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(248, 32);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(71, 20);
            this.nameBox.TabIndex = 33;
            // 
            // sizeGroup
            // 
            this.sizeGroup.Controls.Add(this.fileLabel);
            this.sizeGroup.Controls.Add(this.columnBox);
            this.sizeGroup.Controls.Add(this.rowBox);
            this.sizeGroup.Controls.Add(this.statusBox);
            this.sizeGroup.Controls.Add(this.columnLabel);
            this.sizeGroup.Controls.Add(this.rowLabel);
            this.sizeGroup.Controls.Add(this.statusLabel);
            this.sizeGroup.Location = new System.Drawing.Point(14, 60);
            this.sizeGroup.Name = "sizeGroup";
            this.sizeGroup.Size = new System.Drawing.Size(116, 62);
            this.sizeGroup.TabIndex = 34;
            this.sizeGroup.TabStop = false;
            this.sizeGroup.Text = "Map Size";
            // 
            // columnBox
            // 
            this.columnBox.Location = new System.Drawing.Point(55, 32);
            this.columnBox.Name = "columnBox";
            this.columnBox.Size = new System.Drawing.Size(43, 20);
            this.columnBox.TabIndex = 40;
            this.columnBox.Validated += new System.EventHandler(this.ColumnBoxValidated);
            // 
            // rowBox
            // 
            this.rowBox.Location = new System.Drawing.Point(8, 32);
            this.rowBox.Name = "rowBox";
            this.rowBox.Size = new System.Drawing.Size(43, 20);
            this.rowBox.TabIndex = 39;
            this.rowBox.Validated += new System.EventHandler(this.RowBoxValidated);
            // 
            // statusBox
            // 
            this.statusBox.Location = new System.Drawing.Point(89, 16);
            this.statusBox.Name = "statusBox";
            this.statusBox.Size = new System.Drawing.Size(0, 20);
            this.statusBox.TabIndex = 38;
            // 
            // columnLabel
            // 
            this.columnLabel.AutoSize = true;
            this.columnLabel.Location = new System.Drawing.Point(52, 16);
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.Size = new System.Drawing.Size(38, 13);
            this.columnLabel.TabIndex = 37;
            this.columnLabel.Text = "Width:";
            // 
            // rowLabel
            // 
            this.rowLabel.AutoSize = true;
            this.rowLabel.Location = new System.Drawing.Point(5, 16);
            this.rowLabel.Name = "rowLabel";
            this.rowLabel.Size = new System.Drawing.Size(41, 13);
            this.rowLabel.TabIndex = 36;
            this.rowLabel.Text = "Height:";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(92, 16);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(33, 13);
            this.statusLabel.TabIndex = 36;
            this.statusLabel.Text = "Map:";
            // 
            // optionsGroup
            // 
            this.optionsGroup.Controls.Add(this.autoSaveCheck);
            this.optionsGroup.Controls.Add(this.autoSaveLabel);
            this.optionsGroup.Controls.Add(this.modeLabel);
            this.optionsGroup.Controls.Add(this.widthBox);
            this.optionsGroup.Controls.Add(this.shuffleCheck);
            this.optionsGroup.Controls.Add(this.shuffleLabel);
            this.optionsGroup.Controls.Add(this.heightBox);
            this.optionsGroup.Controls.Add(this.modeCombo);
            this.optionsGroup.Controls.Add(this.widthLabel);
            this.optionsGroup.Controls.Add(this.heightLabel);
            this.optionsGroup.Location = new System.Drawing.Point(136, 60);
            this.optionsGroup.Name = "optionsGroup";
            this.optionsGroup.Size = new System.Drawing.Size(376, 62);
            this.optionsGroup.TabIndex = 35;
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = " ";
            // 
            // autoSaveCheck
            // 
            this.autoSaveCheck.AutoSize = true;
            this.autoSaveCheck.Location = new System.Drawing.Point(322, 46);
            this.autoSaveCheck.Name = "autoSaveCheck";
            this.autoSaveCheck.Size = new System.Drawing.Size(15, 14);
            this.autoSaveCheck.TabIndex = 32;
            this.autoSaveCheck.UseVisualStyleBackColor = true;
            // 
            // autoSaveLabel
            // 
            this.autoSaveLabel.AutoSize = true;
            this.autoSaveLabel.Location = new System.Drawing.Point(284, 45);
            this.autoSaveLabel.Name = "autoSaveLabel";
            this.autoSaveLabel.Size = new System.Drawing.Size(36, 13);
            this.autoSaveLabel.TabIndex = 33;
            this.autoSaveLabel.Text = "Video";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(314, 16);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(57, 23);
            this.cancelButton.TabIndex = 30;
            this.cancelButton.Text = "Continue";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.ForeColor = System.Drawing.Color.Red;
            this.fileLabel.Location = new System.Drawing.Point(6, 16);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(89, 13);
            this.fileLabel.TabIndex = 25;
            this.fileLabel.Text = "The Map Is Selected";
            // 
            // GridSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 228);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.optionsGroup);
            this.Controls.Add(this.sizeGroup);
            this.Controls.Add(this.settingsGroup);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "GridSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FormDeactivate);
            this.settingsGroup.ResumeLayout(false);
            this.settingsGroup.PerformLayout();
            this.sizeGroup.ResumeLayout(false);
            this.sizeGroup.PerformLayout();
            this.optionsGroup.ResumeLayout(false);
            this.optionsGroup.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
		
		private System.Windows.Forms.Label widthLabel;
		private System.Windows.Forms.Label heightLabel;
		public System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label modeLabel;
		public System.Windows.Forms.CheckBox shuffleCheck;
		private System.Windows.Forms.Label shuffleLabel;
		private System.Windows.Forms.GroupBox sizeGroup;
		private System.Windows.Forms.GroupBox optionsGroup;
		private System.Windows.Forms.Label fileLabel;
		public System.Windows.Forms.TextBox widthBox;
		public System.Windows.Forms.TextBox heightBox;
		public System.Windows.Forms.ComboBox modeCombo;
		private System.Windows.Forms.GroupBox settingsGroup;
		private System.Windows.Forms.Label seedLabel;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label timeLimitLabel;
		private System.Windows.Forms.Label scoreLabel;
		public System.Windows.Forms.TextBox seedBox;
		public System.Windows.Forms.TextBox timeLimitBox;
		public System.Windows.Forms.TextBox scoreBox;
		public System.Windows.Forms.TextBox nameBox;
		public System.Windows.Forms.TextBox columnBox;
		public System.Windows.Forms.TextBox rowBox;
		public System.Windows.Forms.TextBox statusBox;
		private System.Windows.Forms.Label columnLabel;
		private System.Windows.Forms.Label rowLabel;
		private System.Windows.Forms.Label statusLabel;
		public System.Windows.Forms.CheckBox autoSaveCheck;
		private System.Windows.Forms.Label autoSaveLabel;
		public System.Windows.Forms.Button cancelButton;
	}
}
