/*
 * Property dialog that edits the map held by the owning MainForm through its Grid. LoadFields
 * copies the grid's values into the controls, and OkButtonClick reads them back: it checks and
 * applies a rename, checks and applies a new size through ResizeGrid, then passes the other
 * settings to mainForm.AddFileEntry and reloads the fields. The two Validated handlers reset a
 * size box to 16 when its text does not parse as an integer. The form closes as soon as it loses
 * focus, and the Continue button applies the values and then closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App {
	public sealed partial class GridSetupForm : Form {
		/// <summary>
		/// Owner whose Grid, status bar, undo stack and file entries this dialog reads and changes;
		/// set once in the constructor.
		/// </summary>
		private readonly MainForm mainForm;

		/// <summary>
		/// LoadModes must run before LoadFields, because SelectGridMode selects index 0 and
		/// needs the empty entry in place. LoadFields runs only after mainForm is set, since it
		/// reads mainForm.Grid.
		/// </summary>
		public GridSetupForm(MainForm mainForm) {
			InitializeComponent();
			LoadModes();
			this.mainForm = mainForm;
			LoadFields();
		}

		/// <summary>
		/// Fills the mode list from AreaDefinition.LoadAll and can be called again to rebuild it.
		/// </summary>
		public void LoadModes() {
			this.modeCombo.Items.Clear();
			// Index 0 stands for no mode, and SelectGridMode falls back to it.
			this.modeCombo.Items.AddRange(new object[] { string.Empty });
			this.modeCombo.Items.AddRange(AreaDefinition.LoadAll().Select(definition => (object)definition.Name).ToArray());
		}

		/// <summary>
		/// Runs its checks in order and returns at the first failure, so a rename applied earlier
		/// stays in place even when a later size check fails.
		/// </summary>
		private void OkButtonClick(object sender, System.EventArgs e) {
			var mapName = this.statusBox.Text;
			var rowText = this.rowBox.Text;
			var columnText = this.columnBox.Text;
			if(string.IsNullOrWhiteSpace(mapName)) {
				mainForm.SetStatus(@"No Map Is Selected!", System.Drawing.Color.Red);
				return;
			}
			if(mapName != mainForm.Grid.Name) {
				// Rejects the rename when a file built from the map directory, an embedded string,
				// the new name and another embedded string already exists, and clears the name
				// box.
				if(File.Exists(string.Concat(TileMath.MapDirectory, EmbeddedStringReader.ReadPrefixedString(4), mapName, EmbeddedStringReader.ReadPrefixedString(2763)))) {
					this.statusBox.Text = string.Empty;
					mainForm.SetStatus(@"Map was not changed", System.Drawing.Color.Red);
					return;
				}
				mainForm.Grid.Name = mapName;
				mainForm.Text = EmbeddedStringReader.ReadPrefixedString(2952) + mapName;
				mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(2977) + mapName + EmbeddedStringReader.ReadPrefixedString(3034), null);
			}
			int rows;
			int columns;
			try {
				rows = int.Parse(rowText);
				columns = int.Parse(columnText);
			}
			catch(FormatException) {
				mainForm.SetStatus(@"Invalid Grid Size!", System.Drawing.Color.Red);
				return;
			}
			// Each value is checked on its own, so 15 by 40 is rejected.
			if(rows < 16 || columns < 16) {
				mainForm.SetStatus(@"Grid must be at least 16 by 16!", System.Drawing.Color.Red);
				return;
			}
			if(mainForm.Grid.RowCount != rows || mainForm.Grid.ColumnCount != columns) {
				// Shrinking either side drops cells, so it needs confirmation: for a 32 by 32
				// grid, 20 by 40 asks because rows shrink. Declining restores the boxes to the
				// current size.
				if(rows < mainForm.Grid.RowCount || columns < mainForm.Grid.ColumnCount) {
					if(MessageBox.Show(EmbeddedStringReader.ReadPrefixedString(3350), EmbeddedStringReader.ReadPrefixedString(3646), MessageBoxButtons.YesNo) == DialogResult.Yes) {
						ResizeGrid(rows, columns);
						mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(3719), null);
						mainForm.OnGameOver(EventArgs.Empty);
					} else {
						mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(3774), System.Drawing.Color.Red);
						this.rowBox.Text = mainForm.Grid.RowCount.ToString();
						this.columnBox.Text = mainForm.Grid.ColumnCount.ToString();
						return;
					}
				} else {
					ResizeGrid(rows, columns);
					mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(3719), null);
					mainForm.OnGameOver(EventArgs.Empty);
				}
			}
			// Reached only after every check has passed, whether or not the size changed.
			mainForm.AddFileEntry(this.widthBox.Text, this.heightBox.Text, this.modeCombo.Text, this.shuffleCheck.Checked, this.nameBox.Text, this.scoreBox.Text, this.timeLimitBox.Text, this.seedBox.Text, this.autoSaveCheck.Checked);
			LoadFields();
			mainForm.OnGameOver(EventArgs.Empty);
		}

		/// <summary>
		/// Closing on deactivation discards any edits not yet applied with a button.
		/// </summary>
		private void FormDeactivate(object sender, System.EventArgs e) {
			this.Close();
		}

		public void LoadFields() {
			this.statusBox.Text = mainForm.Grid.Name;
			this.rowBox.Text = mainForm.Grid.RowCount.ToString();
			this.columnBox.Text = mainForm.Grid.ColumnCount.ToString();
			this.fileLabel.Text = EmbeddedStringReader.ReadPrefixedString(3932) + mainForm.Grid.FileName;
			this.widthBox.Text = mainForm.Grid.WidthText;
			this.heightBox.Text = mainForm.Grid.HeightText;
			this.shuffleCheck.Checked = mainForm.Grid.Shuffle;
			this.autoSaveCheck.Checked = mainForm.Grid.AutoSave;
			this.nameBox.Text = mainForm.Grid.DisplayName;
			this.scoreBox.Text = mainForm.Grid.Score;
			this.timeLimitBox.Text = mainForm.Grid.TimeLimit;
			this.seedBox.Text = mainForm.Grid.Seed;
			this.SelectGridMode();
		}

		/// <summary>
		/// Index 0 is the empty entry added by LoadModes and stays selected when the grid has no
		/// mode or its name is not listed; if names repeat, the last match wins.
		/// </summary>
		public void SelectGridMode() {
			this.modeCombo.SelectedIndex = 0;
			if(mainForm.Grid.Mode != null) {
				for(var i = 1; i < this.modeCombo.Items.Count; ++i) {
					if((string)this.modeCombo.Items[i] == mainForm.Grid.Mode.Name) {
						this.modeCombo.SelectedIndex = i;
					}
				}
			}
		}

		/// <summary>
		/// Any parse failure, including overflow, shows a status message and puts back 16, the
		/// smallest size OkButtonClick accepts.
		/// </summary>
		private void RowBoxValidated(object sender, System.EventArgs e) {
			if(mainForm.Grid == null) {
				return;
			}
			try {
				int.Parse(this.rowBox.Text);
			} catch {
				mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(3949), System.Drawing.Color.Red);
				this.rowBox.Text = 16.ToString();
			}
		}

		private void ColumnBoxValidated(object sender, System.EventArgs e) {
			if(mainForm.Grid == null) {
				return;
			}
			try {
				int.Parse(this.columnBox.Text);
			} catch {
				mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(3998), System.Drawing.Color.Red);
				this.columnBox.Text = 16.ToString();
			}
		}

		/// <summary>
		/// The undo history is cleared first because its entries belong to the grid being replaced.
		/// </summary>
		private void ResizeGrid(int rows, int columns) {
			this.mainForm.UndoStack.Clear();
			this.mainForm.ChangeCount = 0;
			var rowCount = this.mainForm.Grid.RowCount;
			var columnCount = this.mainForm.Grid.ColumnCount;
			var oldGrid = this.mainForm.Grid;
			Part[][] parts = new Part[rowCount][];
			for(var i = 0; i < rowCount; ++i) {
				parts[i] = new Part[columnCount];
			}
			CellMark[][] marks = new CellMark[rowCount][];
			for(var i = 0; i < rowCount; ++i) {
				marks[i] = new CellMark[columnCount];
			}
			// Takes a copy of every old cell's four layers and flags before Grid is replaced.
			for(var y = 0; y < rowCount; ++y) {
				for(var x = 0; x < columnCount; ++x) {
					parts[y][x] = new Part();
					for(var i = 0; i < 4; ++i) {
						parts[y][x].SetLayer(i, this.mainForm.Grid.tileMap[y][x].Layers[i], this.mainForm.Grid.tileMap[y][x].TilesetIndices[i]);
					}
					parts[y][x].SetFlags(this.mainForm.Grid.tileMap[y][x].Solid, this.mainForm.Grid.tileMap[y][x].Special);
				}
			}
			for(var y = 0; y < rowCount; ++y) {
				for(var x = 0; x < columnCount; ++x) {
					marks[y][x] = this.mainForm.Grid.Marks[y][x];
				}
			}
			// Builds the new grid and copies the map settings across, but not its cells.
			var resized = new AreaRecord(rows, columns);
			resized.Shuffle = oldGrid.Shuffle;
			resized.Score = oldGrid.Score;
			resized.Name = oldGrid.Name;
			resized.TimeLimit = oldGrid.TimeLimit;
			resized.HeightText = oldGrid.HeightText;
			resized.WidthText = oldGrid.WidthText;
			resized.Mode = oldGrid.Mode;
			resized.DisplayName = oldGrid.DisplayName;
			resized.Seed = oldGrid.Seed;
			// From here on mainForm.Grid is the new record, so old data comes only from parts and
			// marks.
			this.mainForm.Grid = resized;
			for(var y = 0; y < rows; ++y) {
				for(var x = 0; x < columns; ++x) {
					for(var i = 0; i < 4; ++i) {
						// Only the overlap of the two sizes is copied: going from 20 by 20 to 16
						// by 24 copies rows 0 to 15 and columns 0 to 19, and columns 20 to 23 stay
						// as the new AreaRecord made them.
						if(y < rowCount && x < columnCount) {
							this.mainForm.Grid.tileMap[y][x].SetLayer(i, parts[y][x].Layers[i], parts[y][x].TilesetIndices[i]);
						}
					}
					if(y < rowCount && x < columnCount) {
						this.mainForm.Grid.tileMap[y][x].SetFlags(parts[y][x].Solid, parts[y][x].Special);
					}
				}
			}
			for(var y = 0; y < rows; ++y) {
				for(var x = 0; x < columns; ++x) {
					if(y < rowCount && x < columnCount) {
						this.mainForm.Grid.Marks[y][x] = marks[y][x];
					}
				}
			}
		}

		/// <summary>
		/// Close runs even when OkButtonClick stops early on a failed check.
		/// </summary>
		private void CancelButtonClick(object sender, System.EventArgs e) {
			OkButtonClick(sender, e);
			this.Close();
		}
	}
}
