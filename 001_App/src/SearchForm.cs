/*
 * Lists the names of asset files, without extensions, optionally narrowed by a case-insensitive
 * substring filter, and opens the chosen one in the main form. Loading the form fills the full
 * list. Enter or Right in the filter box reloads the list filtered, and clicking the label clears
 * the filter and reloads everything. OK or a double-click closes this form, then passes the
 * selected name to OpenPage.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	public sealed partial class SearchForm : Form
	{
		public SearchForm()
		{
			this.InitializeComponent();
		}

		public SearchForm(MainForm mainForm)
		{
			InitializeComponent();
			this.mainForm = mainForm;
		}

		private void SearchForm_Load(object sender, EventArgs e)
		{
			this.LoadDataList("");
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			// With nothing selected, the form stays open and nothing happens.
			if (listMaps.SelectedIndex == -1)
			{
				return;
			}
			base.Hide();
			base.Close();
			// Needs the MainForm constructor; with the parameterless one mainForm is null.
			this.mainForm.OpenPage(listMaps.Text);
		}

		private void listMaps_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (listMaps.SelectedIndex == -1)
			{
				return;
			}
			base.Hide();
			base.Close();
			this.mainForm.OpenPage(listMaps.Text);
		}

		private void label_Filter_Click(object sender, EventArgs e)
		{
			textbox_filter.Text = string.Empty;
			this.LoadDataList("");
		}

		private void textbox_filter_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter or Right arrow applies the filter; other keys only edit the text.
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Right)
			{
				this.LoadDataList(textbox_filter.Text);
				// The key is Enter or Right here, never Up, so this always marks the key handled.
				e.Handled = (e.KeyCode != Keys.Up);
			}
		}

		/// <summary>
		/// Clears the list and reads the directory again on every call, so the list reflects the
		/// files present at that moment.
		/// </summary>
		private void LoadDataList(string filter = "")
		{
			FilterContext context = new FilterContext();
			context.Pattern = filter;
			listMaps.Items.Clear();
			FileInfo[] files = new DirectoryInfo(TileMath.assetsPath).GetFiles(EmbeddedStringReader.ReadPrefixedString(4936));
			IEnumerable<FileInfo> enumerable;
			// An empty or null filter shows every file and never reaches Matches, where a null
			// pattern would fail on ToLower.
			if (string.IsNullOrEmpty(context.Pattern))
			{
				enumerable = files;
			}
			else
			{
				enumerable = files.Where(new Func<FileInfo, bool>(context.Matches));
			}
			foreach (FileInfo fileInfo in enumerable)
			{
				listMaps.Items.Add(Path.GetFileNameWithoutExtension(fileInfo.Name));
			}
		}

		private readonly MainForm mainForm;

		private sealed class FilterContext
		{
			public string Pattern;

			internal bool Matches(FileInfo fi)
			{
				// Both sides are lower-cased, so the filter "ab" matches a file named
				// "MapAB1.ext".
				return Path.GetFileNameWithoutExtension(fi.Name).ToLower().Contains(this.Pattern.ToLower());
			}
		}
	}
}
