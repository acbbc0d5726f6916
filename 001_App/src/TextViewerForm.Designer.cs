using System.ComponentModel;
using System.Windows.Forms;

namespace App;

sealed partial class TextViewerForm
{
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TextViewerForm));
        readmeRtf = new RichTextBox();
        SuspendLayout();
        readmeRtf.BackColor = System.Drawing.SystemColors.Window;
        readmeRtf.BorderStyle = BorderStyle.None;
        readmeRtf.Dock = DockStyle.Fill;
        readmeRtf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
        readmeRtf.Location = new System.Drawing.Point(0, 0);
        readmeRtf.Name = "readmeRtf";
        readmeRtf.ReadOnly = true;
        readmeRtf.Size = new System.Drawing.Size(801, 479);
        readmeRtf.TabIndex = 0;
        readmeRtf.Text = "";
        readmeRtf.TextChanged += new System.EventHandler(readmeRtf_TextChanged);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(801, 479);
        base.Controls.Add(readmeRtf);
        base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        base.MinimizeBox = false;
        base.Name = "ReadmeForm";
        base.ShowInTaskbar = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        base.Text = "ReadmeForm";
        base.Load += new System.EventHandler(TextViewerForm_Load);
        ResumeLayout(performLayout: false);
    }
}
