/*
 * Fills and clears tiles across the loaded grid, and refreshes the status bar and side-panel
 * labels from the current cursors and timers. PaintImageGrid and ClearGridCells walk the grid's
 * columns and rows, writing to the current level when ColumnModeRadio is checked and to the base
 * tile otherwise, then report through SetStatus. SetStatus and UpdateStatusLabels share
 * lastStatusTime: SetStatus stamps it when it shows the Redo panel, and UpdateStatusLabels later
 * resets the panel once enough time has passed. UpdateStatusLabels also reloads the page when the
 * grid file's last change is old enough.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// Stamps the chosen tile, or block of tiles, repeatedly over the whole grid, but only when
		/// images are loaded, the grid is enabled and a selection is active.
		/// </summary>
		private void PaintImageGrid()
		{
			if (!Images.Any())  // Nothing loaded
				return;

			if (gridEnabled && IsSelecting)
			{
				int level = LevelTrack.Value;

				if (!IsRangeSelect)
				{
					// The index is built from the selected cell's column and row and the width of
					// the image on DefaultLabel's page, so the same cell yields a different index
					// for images of different widths.
					int tile = TileMath.TileIndex(CellColumn, CellRow, Images[FindPageIndex(DefaultLabel)].Width);

					for (int x = EmbeddedDataReader.ReadInt32(3100); x < Grid.Columns; x += EmbeddedDataReader.ReadInt32(3112))
					{
						for (int y = EmbeddedDataReader.ReadInt32(3104); y < Grid.Rows; y += EmbeddedDataReader.ReadInt32(3108))
						{
							if (ColumnModeRadio.Checked)
								Grid.Parts[x][y].SetLevelTile(level, tile, DefaultLabel);
							else
								Grid.Parts[x][y].SetTile(tile, DefaultLabel);
						}
					}
				}
				else
				{
					// In range mode the block spans from CellColumn/CellRow to
					// PreviousColumn/PreviousRow plus an offset read from data, and the outer
					// loops step by that block size so the copies sit side by side.
					int width = PreviousColumn - CellColumn + EmbeddedDataReader.ReadInt32(3116);
					int height = PreviousRow - CellRow + EmbeddedDataReader.ReadInt32(3120);

					for (int x = EmbeddedDataReader.ReadInt32(3124); x < Grid.Columns; x += width)
					{
						for (int y = EmbeddedDataReader.ReadInt32(3128); y < Grid.Rows; y += height)
						{
							for (int dx = EmbeddedDataReader.ReadInt32(3132); dx < width; dx += EmbeddedDataReader.ReadInt32(3144))
							{
								for (int dy = EmbeddedDataReader.ReadInt32(3136); dy < height; dy += EmbeddedDataReader.ReadInt32(3140))
								{
									// The last copy of the block can run past the grid edge, and
									// this check drops those cells instead of indexing out of
									// range.
									if (x + dx < Grid.Columns && y + dy < Grid.Rows) // Make sure the cell is valid
									{
										// Each cell of a copy takes the tile at the same offset
										// from the selection's top-left cell.
										int tile = TileMath.TileIndex(CellColumn + dx, CellRow + dy, Images[FindPageIndex(DefaultLabel)].Width);
										if (ColumnModeRadio.Checked)
											Grid.Parts[x + dx][y + dy].SetLevelTile(level, tile, DefaultLabel);
										else
											Grid.Parts[x + dx][y + dy].SetTile(tile, DefaultLabel);
									}
								}
							}
						}
					}
				}

				SetStatus(EmbeddedStringReader.ReadPrefixedString(5642), null);
			}
		}

		/// <summary>
		/// Writes an empty label into every visited cell, choosing level or base tile by the same
		/// radio button that painting uses.
		/// </summary>
		private void ClearGridCells(object sender, EventArgs e)
		{
			if (gridEnabled)
			{
				int level = LevelTrack.Value;

				for (int x = EmbeddedDataReader.ReadInt32(3148); x < Grid.Columns; x += EmbeddedDataReader.ReadInt32(3168))
				{
					for (int y = EmbeddedDataReader.ReadInt32(3152); y < Grid.Rows; y += EmbeddedDataReader.ReadInt32(3164))
					{
						if (ColumnModeRadio.Checked)
							Grid.Parts[x][y].SetLevelTile(level, EmbeddedDataReader.ReadInt32(3156), "");
						else
							Grid.Parts[x][y].SetTile(EmbeddedDataReader.ReadInt32(3160), "");
					}
				}

				SetStatus(EmbeddedStringReader.ReadPrefixedString(5707), null);
			}
		}

		/// <summary>
		/// If the Redo panel is already visible with no timestamp pending, it is left alone and no
		/// countdown starts. Otherwise its visibility is set from data and lastStatusTime is
		/// restamped, which restarts the countdown that UpdateStatusLabels checks.
		/// </summary>
		public void SetStatus(string text = null, Color? color = null)
		{
			if (!Redo.Visible || lastStatusTime.HasValue)
			{
				Redo.Visible = EmbeddedDataReader.ReadInt32(3172) != 0;
				lastStatusTime = DateTime.Now;
			}

			Redo.AddMessage(text, color);
		}

		/// <summary>
		/// Rebuilds every label from scratch on each call, blanking the three side-panel labels
		/// first so that a cleared cursor leaves them empty.
		/// </summary>
		private void UpdateStatusLabels(object sender, EventArgs e)
		{
			ShowTileBoardItem.Checked = SourceFile.Visible;
			ShowStatusItem.Checked = Redo.Visible;

			// Once the seconds since the last SetStatus exceed a threshold read from data, the
			// panel's visibility is reset and the timestamp is cleared, so this check stops
			// firing.
			if (lastStatusTime.HasValue)
			{
				TimeSpan elapsed = DateTime.Now - lastStatusTime.Value;
				if (elapsed.TotalSeconds > EmbeddedDataReader.ReadDouble(3176))
				{
					Redo.Visible = EmbeddedDataReader.ReadInt32(3184) != 0;
					lastStatusTime = null;
				}
			}

			SourceFile.PartLabel.Text = string.Empty;
			SourceFile.ElementLabel.Text = string.Empty;
			SourceFile.DetailsLabel.Text = string.Empty;

			if (attributeModeRadio.Checked)
			{
				// Shows the part cursor in attribute mode, the element cursor in tile mode, and
				// nothing in any other mode.
				zoomLabel.Text = !PartCursor.HasValue
					? string.Empty
					: string.Format(EmbeddedStringReader.ReadPrefixedString(5736), PartCursor.Value.X, PartCursor.Value.Y);
			}
			else if (tileModeRadio.Checked)
			{
				zoomLabel.Text = !ElementCursor.HasValue
					? string.Empty
					: string.Format(EmbeddedStringReader.ReadPrefixedString(5736), ElementCursor.Value.X, ElementCursor.Value.Y);
			}
			else
			{
				zoomLabel.Text = string.Empty;
			}

			if (Grid != null && PartCursor.HasValue)
			{
				Part part = Grid.Parts[PartCursor.Value.X][PartCursor.Value.Y];
				SourceFile.PartLabel.Text = BuildLayerSummary(part);
			}

			if (Grid != null && ElementCursor.HasValue)
			{
				var element = Grid.Elements[ElementCursor.Value.X][ElementCursor.Value.Y];
				// Element slots can be null, and then the name and details stay blank. An
				// element's records are joined one per line.
				if (element != null)
				{
					bool active = PageCache.FindAttributeByName(element.Attribute).IsActive;
					string records = string.Join(Environment.NewLine, element.Records.Select(CallbackCache.Instance.FormatRecord));
					SourceFile.ElementLabel.Text = element.Name;
					SourceFile.DetailsLabel.Text = string.Format(EmbeddedStringReader.ReadPrefixedString(5753), active, Environment.NewLine, records);
				}
			}

			statusLabel.Text = string.Format(EmbeddedStringReader.ReadPrefixedString(5792), CurrentZoom);

			ZoomInItem.Enabled = ViewTilesItem.Checked;
			ZoomOutItem.Enabled = ViewTilesItem.Checked;
			RotateLeftItem.Enabled = ViewTilesItem.Checked;
			RotateRightItem.Enabled = ViewTilesItem.Checked;
			FlipItem.Enabled = ViewTilesItem.Checked;

			if (ViewTilesItem.Checked && gridEnabled)
			{
				// With no grid loaded, the path is empty.
				string filePath = Grid == null ? string.Empty : Grid.FilePath;

				// Reloading needs both a file path and a known LastChanged. For example, with
				// ReloadInterval 5 and a change 6 seconds ago, the page refreshes.
				if (!string.IsNullOrEmpty(filePath) && LastChanged.HasValue)
				{
					TimeSpan sinceChange = DateTime.Now - LastChanged.Value;
					if (sinceChange.TotalSeconds >= ReloadInterval)
					{
						SetStatus(EmbeddedStringReader.ReadPrefixedString(5801), Color.Orange);
						RefreshPage();
					}
				}
			}
		}

		/// <summary>
		/// Returns a fixed string when the part's Count exceeds a threshold read from data.
		/// Otherwise it returns the offset position of the last value above a threshold, or the
		/// initial value if no value qualifies.
		/// </summary>
		private static string BuildLayerSummary(Part part)
		{
			if (part.Count > EmbeddedDataReader.ReadInt32(3188))
				return EmbeddedStringReader.ReadPrefixedString(5852);

			int last = EmbeddedDataReader.ReadInt32(3192);
			for (int i = EmbeddedDataReader.ReadInt32(3196); i < EmbeddedDataReader.ReadInt32(3212); i += EmbeddedDataReader.ReadInt32(3208))
			{
				if (part.Values[i] > EmbeddedDataReader.ReadInt32(3200))
					last = i + EmbeddedDataReader.ReadInt32(3204);
			}

			return last.ToString();
		}

		private void OnShowDialogClick(object sender, EventArgs e)
		{
			using (OptionsDialog dialog = new OptionsDialog())
			{
				dialog.ShowDialog();
			}
		}

		private void OnToggleFirstOption(object sender, EventArgs e)
		{
			// The new checked state is whether the current state, taken as 0 or 1, equals a value
			// read from data.
			FirstOptionItem.Checked = (FirstOptionItem.Checked ? 1 : 0) == EmbeddedDataReader.ReadInt32(3216);
		}

		private void OnToggleSecondOption(object sender, EventArgs e)
		{
			HintMenuItem.Checked = (HintMenuItem.Checked ? 1 : 0) == EmbeddedDataReader.ReadInt32(3220);
		}
	}
}
