using System.Drawing;

namespace App
{
	public sealed partial class SearchForm
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
			listMaps = new System.Windows.Forms.ListBox();
			button_OK = new System.Windows.Forms.Button();
			textbox_filter = new System.Windows.Forms.TextBox();
			label_Filter = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// listMaps
			// 
			listMaps.FormattingEnabled = true;
			listMaps.Location = new System.Drawing.Point(14, 14);
			listMaps.Name = "listMaps";
			listMaps.Size = new System.Drawing.Size(180, 191);
			listMaps.TabIndex = 0;
			listMaps.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(listMaps_MouseDoubleClick);
			// 
			// button_OK
			// 
			button_OK.Location = new System.Drawing.Point(135, 254);
			button_OK.Name = "button_OK";
			button_OK.Size = new System.Drawing.Size(59, 25);
			button_OK.TabIndex = 2;
			button_OK.Text = Loc._OK;
			button_OK.UseVisualStyleBackColor = true;
			button_OK.Click += new System.EventHandler(button_OK_Click);
			// 
			// textbox_filter
			// 
			textbox_filter.Location = new System.Drawing.Point(52, 214);
			textbox_filter.Name = "textbox_filter";
			textbox_filter.Size = new System.Drawing.Size(142, 22);
			textbox_filter.TabIndex = 4;
			textbox_filter.KeyDown += new System.Windows.Forms.KeyEventHandler(textbox_filter_KeyDown);
			// 
			// label_Filter
			// 
			label_Filter.AutoSize = true;
			label_Filter.Location = new System.Drawing.Point(14, 217);
			label_Filter.Name = "label_Filter";
			label_Filter.Size = new System.Drawing.Size(37, 17);
			label_Filter.TabIndex = 3;
			label_Filter.Text = Loc._Filter;
			label_Filter.Click += new System.EventHandler(label_Filter_Click);
			// 
			// CLII_MapFind
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(206, 292);
			Controls.Add(label_Filter);
			Controls.Add(textbox_filter);
			Controls.Add(button_OK);
			Controls.Add(listMaps);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CLII_MapFind";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = Loc._OK;
			TopMost = true;
			Load += new System.EventHandler(SearchForm_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ListBox listMaps;

		private System.Windows.Forms.Button button_OK;

		private System.Windows.Forms.TextBox textbox_filter;

		private System.Windows.Forms.Label label_Filter;
	}
}
