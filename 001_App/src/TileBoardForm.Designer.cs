using System.Windows.Forms;
namespace App {
  public sealed partial class TileBoardForm : Form {
    protected override CreateParams CreateParams {
      get {
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
        return cp;
      }
    }
    private void Form_Shown(object sender, System.EventArgs e) => this.Activate();
    #region Windows Form Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TileBoardForm));
      this.TitleLabel = new System.Windows.Forms.Label();
      this.label_Id = new System.Windows.Forms.Label();
      this.groupBox_Details = new System.Windows.Forms.GroupBox();
      this.label_Type = new System.Windows.Forms.Label();
      this.pictureBox_Type = new System.Windows.Forms.PictureBox();
      this.label_Limit = new System.Windows.Forms.Label();
      this.pictureBox_Limit = new System.Windows.Forms.PictureBox();
      this.label_Spin = new System.Windows.Forms.Label();
      this.pictureBox_Spin = new System.Windows.Forms.PictureBox();
      this.label_Shift = new System.Windows.Forms.Label();
      this.pictureBox_Shift = new System.Windows.Forms.PictureBox();
      this.label_Fancy = new System.Windows.Forms.Label();
      this.pictureBox_Fancy = new System.Windows.Forms.PictureBox();
      this.groupBox_Colors = new System.Windows.Forms.GroupBox();
      this.label_Blue = new System.Windows.Forms.Label();
      this.label_Green = new System.Windows.Forms.Label();
      this.label_Red = new System.Windows.Forms.Label();
      this.label_Width = new System.Windows.Forms.Label();
      this.label_Height = new System.Windows.Forms.Label();
      this.ResultLabel = new System.Windows.Forms.Label();
      this.InputBox = new System.Windows.Forms.TextBox();
      this.groupBox_Details.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Type)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Limit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Spin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Shift)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Fancy)).BeginInit();
      this.groupBox_Colors.SuspendLayout();
      this.SuspendLayout();
      // 
      // TitleLabel
      // 
      this.TitleLabel.AutoSize = true;
      this.TitleLabel.Location = new System.Drawing.Point(13, 13);
      this.TitleLabel.Name = "label_Image";
      this.TitleLabel.Size = new System.Drawing.Size(42, 13);
      this.TitleLabel.TabIndex = 0;
      this.TitleLabel.Text = "Image:";
      // 
      // label_Id
      // 
      this.label_Id.AutoSize = true;
      this.label_Id.Location = new System.Drawing.Point(13, 137);
      this.label_Id.Name = "label_Id";
      this.label_Id.Size = new System.Drawing.Size(41, 13);
      this.label_Id.TabIndex = 1;
      this.label_Id.Text = "Id/ Tag";
      // 
      // groupBox_Details
      // 
      this.groupBox_Colors.Controls.Add(this.label_Blue);
      this.groupBox_Colors.Controls.Add(this.label_Green);
      this.Controls.Add(this.TitleLabel);
      this.groupBox_Colors.Controls.Add(this.label_Red);
      this.Controls.Add(this.label_Id);
      this.groupBox_Colors.Controls.Add(this.label_Width);
      this.groupBox_Colors.Controls.Add(this.label_Height);
      this.groupBox_Details.Controls.Add(this.label_Fancy);
      this.groupBox_Details.Controls.Add(this.pictureBox_Fancy);
      this.groupBox_Details.Controls.Add(this.label_Type);
      this.groupBox_Details.Controls.Add(this.pictureBox_Type);
      this.groupBox_Details.Controls.Add(this.label_Limit);
      this.groupBox_Details.Controls.Add(this.pictureBox_Limit);
      this.groupBox_Details.Controls.Add(this.label_Spin);
      this.groupBox_Details.Controls.Add(this.pictureBox_Spin);
      this.groupBox_Details.Controls.Add(this.label_Shift);
      this.groupBox_Details.Controls.Add(this.pictureBox_Shift);
      this.groupBox_Details.Location = new System.Drawing.Point(87, 163);
      this.groupBox_Details.Name = "groupBox_Details";
      this.groupBox_Details.Size = new System.Drawing.Size(395, 92);
      this.groupBox_Details.TabIndex = 3;
      this.groupBox_Details.TabStop = false;
      this.groupBox_Details.Text = "Details";
      // 
      // label_Type
      // 
      this.label_Type.AutoSize = true;
      this.label_Type.Location = new System.Drawing.Point(5, 51);
      this.label_Type.Name = "label_Type";
      this.label_Type.Size = new System.Drawing.Size(31, 13);
      this.label_Type.TabIndex = 9;
      this.label_Type.Text = "Type";
      // 
      // pictureBox_Type
      // 
      this.pictureBox_Type.BackColor = System.Drawing.Color.White;
      this.pictureBox_Type.Location = new System.Drawing.Point(48, 50);
      this.pictureBox_Type.Name = "pictureBox_Type";
      this.pictureBox_Type.Size = new System.Drawing.Size(20, 20);
      this.pictureBox_Type.TabIndex = 8;
      this.pictureBox_Type.TabStop = false;
      this.pictureBox_Type.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Type_Paint);
      // 
      // label_Limit
      // 
      this.label_Limit.AutoSize = true;
      this.label_Limit.Location = new System.Drawing.Point(5, 72);
      this.label_Limit.Name = "label_Limit";
      this.label_Limit.Size = new System.Drawing.Size(33, 13);
      this.label_Limit.TabIndex = 7;
      this.label_Limit.Text = "Limit";
      // 
      // pictureBox_Limit
      // 
      this.pictureBox_Limit.BackColor = System.Drawing.Color.White;
      this.pictureBox_Limit.Location = new System.Drawing.Point(48, 71);
      this.pictureBox_Limit.Name = "pictureBox_Limit";
      this.pictureBox_Limit.Size = new System.Drawing.Size(20, 20);
      this.pictureBox_Limit.TabIndex = 6;
      this.pictureBox_Limit.TabStop = false;
      this.pictureBox_Limit.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Limit_Paint);
      // 
      // label_Spin
      // 
      this.label_Spin.AutoSize = true;
      this.label_Spin.Location = new System.Drawing.Point(5, 30);
      this.label_Spin.Name = "label_Spin";
      this.label_Spin.Size = new System.Drawing.Size(30, 13);
      this.label_Spin.TabIndex = 5;
      this.label_Spin.Text = "Spin";
      // 
      // pictureBox_Spin
      // 
      this.pictureBox_Spin.BackColor = System.Drawing.Color.White;
      this.pictureBox_Spin.Location = new System.Drawing.Point(48, 29);
      this.pictureBox_Spin.Name = "pictureBox_Spin";
      this.pictureBox_Spin.Size = new System.Drawing.Size(20, 20);
      this.pictureBox_Spin.TabIndex = 4;
      this.pictureBox_Spin.TabStop = false;
      this.pictureBox_Spin.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Spin_Paint);
      // 
      // label_Shift
      // 
      this.label_Shift.AutoSize = true;
      this.label_Shift.Location = new System.Drawing.Point(5, 9);
      this.label_Shift.Name = "label_Shift";
      this.label_Shift.Size = new System.Drawing.Size(29, 13);
      this.label_Shift.TabIndex = 3;
      this.label_Shift.Text = "Shift";
      // 
      // pictureBox_Shift
      // 
      this.pictureBox_Shift.BackColor = System.Drawing.Color.White;
      this.pictureBox_Shift.Location = new System.Drawing.Point(48, 8);
      this.pictureBox_Shift.Name = "pictureBox_Shift";
      this.pictureBox_Shift.Size = new System.Drawing.Size(20, 20);
      this.pictureBox_Shift.TabIndex = 0;
      this.pictureBox_Shift.TabStop = false;
      this.pictureBox_Shift.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Shift_Paint);
      // 
      // label_Fancy
      // 
      this.label_Fancy.AutoSize = true;
      this.label_Fancy.Location = new System.Drawing.Point(247, 9);
      this.label_Fancy.Name = "label_Fancy";
      this.label_Fancy.Size = new System.Drawing.Size(34, 13);
      this.label_Fancy.TabIndex = 11;
      this.label_Fancy.Text = "Fancy";
      // 
      // pictureBox_Fancy
      // 
      this.pictureBox_Fancy.BackColor = System.Drawing.Color.White;
      this.pictureBox_Fancy.Location = new System.Drawing.Point(290, 8);
      this.pictureBox_Fancy.Name = "pictureBox_Fancy";
      this.pictureBox_Fancy.Size = new System.Drawing.Size(20, 20);
      this.pictureBox_Fancy.TabIndex = 10;
      this.pictureBox_Fancy.TabStop = false;
      this.pictureBox_Fancy.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Fancy_Paint);
      // 
      // groupBox_Colors
      // 
      this.groupBox_Colors.Controls.Add(this.ResultLabel);
      this.groupBox_Colors.Controls.Add(this.InputBox);
      this.groupBox_Colors.Location = new System.Drawing.Point(87, 6);
      this.groupBox_Colors.Name = "groupBox_Colors";
      this.groupBox_Colors.Size = new System.Drawing.Size(395, 151);
      this.groupBox_Colors.TabIndex = 4;
      this.groupBox_Colors.TabStop = false;
      this.groupBox_Colors.Text = "Properties";
      // 
      // label_Blue
      // 
      this.label_Blue.AutoSize = true;
      this.label_Blue.Location = new System.Drawing.Point(144, 119);
      this.label_Blue.Name = "label_Blue";
      this.label_Blue.Size = new System.Drawing.Size(28, 13);
      this.label_Blue.TabIndex = 13;
      this.label_Blue.Text = "Blue";
      // 
      // label_Green
      // 
      this.label_Green.AutoSize = true;
      this.label_Green.Location = new System.Drawing.Point(144, 98);
      this.label_Green.Name = "label_Green";
      this.label_Green.Size = new System.Drawing.Size(36, 13);
      this.label_Green.TabIndex = 12;
      this.label_Green.Text = "Green";
      // 
      // label_Red
      // 
      this.label_Red.AutoSize = true;
      this.label_Red.Location = new System.Drawing.Point(144, 77);
      this.label_Red.Name = "label_Red";
      this.label_Red.Size = new System.Drawing.Size(27, 13);
      this.label_Red.TabIndex = 11;
      this.label_Red.Text = "Red";
      // 
      // label_Width
      // 
      this.label_Width.AutoSize = true;
      this.label_Width.Location = new System.Drawing.Point(6, 46);
      this.label_Width.Name = "label_Width";
      this.label_Width.Size = new System.Drawing.Size(35, 13);
      this.label_Width.TabIndex = 10;
      this.label_Width.Text = "Width";
      // 
      // label_Height
      // 
      this.label_Height.AutoSize = true;
      this.label_Height.Location = new System.Drawing.Point(6, 25);
      this.label_Height.Name = "label_Height";
      this.label_Height.Size = new System.Drawing.Size(38, 13);
      this.label_Height.TabIndex = 9;
      this.label_Height.Text = "Height";
      // 
      // ResultLabel
      // 
      this.ResultLabel.AutoSize = true;
      this.ResultLabel.Location = new System.Drawing.Point(147, 21);
      this.ResultLabel.Name = "button_Select";
      this.ResultLabel.Size = new System.Drawing.Size(242, 48);
      this.ResultLabel.TabIndex = 5;
      this.ResultLabel.Text = string.Empty;
      // 
      // InputBox
      // 
      this.InputBox.Location = new System.Drawing.Point(6, 123);
      this.InputBox.Multiline = true;
      this.InputBox.Name = "textBox_Id";
      this.InputBox.ReadOnly = true;
      this.InputBox.Size = new System.Drawing.Size(133, 20);
      this.InputBox.TabIndex = 2;
      // 
      // TileBoardForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(492, 261);
      this.Controls.Add(this.groupBox_Colors);
      this.Controls.Add(this.groupBox_Details);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "FormTileProperties";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Tile Properties";
      this.Shown += new System.EventHandler(this.Form_Shown);
      this.groupBox_Details.ResumeLayout(false);
      this.groupBox_Details.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Type)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Limit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Spin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Shift)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Fancy)).EndInit();
      this.groupBox_Colors.ResumeLayout(false);
      this.groupBox_Colors.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    public System.Windows.Forms.Label TitleLabel;
    private System.Windows.Forms.Label label_Id;
    private System.Windows.Forms.Label label_Type;
    private System.Windows.Forms.PictureBox pictureBox_Type;
    private System.Windows.Forms.Label label_Limit;
    private System.Windows.Forms.PictureBox pictureBox_Limit;
    private System.Windows.Forms.Label label_Spin;
    private System.Windows.Forms.PictureBox pictureBox_Spin;
    private System.Windows.Forms.Label label_Shift;
    private System.Windows.Forms.PictureBox pictureBox_Shift;
    private System.Windows.Forms.GroupBox groupBox_Details;
    private System.Windows.Forms.Label label_Fancy;
    private System.Windows.Forms.PictureBox pictureBox_Fancy;
    private System.Windows.Forms.GroupBox groupBox_Colors;
    private System.Windows.Forms.Label label_Blue;
    private System.Windows.Forms.Label label_Green;
    private System.Windows.Forms.Label label_Red;
    private System.Windows.Forms.Label label_Width;
    private System.Windows.Forms.Label label_Height;
    public System.Windows.Forms.Label ResultLabel;
    public System.Windows.Forms.TextBox InputBox;
  }
}
