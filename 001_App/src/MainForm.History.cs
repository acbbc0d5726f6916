/*
 * Keeps an undo/redo history for grid edits: RemoveGroup clears tiles and records a MarkAction,
 * ShiftTilesDown applies the opposite of the action just before HistoryIndex, and ShiftTilesUp
 * reapplies the action at HistoryIndex. History and HistoryIndex are shared state. HistoryIndex
 * counts the applied actions, so entries at or after it are the redo tail, which SnapToTarget
 * discards before a new action is appended. During replay, RemoveGroup is called with false so
 * that it clears single cells without recording anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App {
	public sealed partial class MainForm : Form {
		public void RemoveGroup(int x, int y, bool recordHistory = true) {
			// The non-recording path clears only the cell at (x,y) and ignores both BrushSize and
			// HintMenuItem.
			if (!recordHistory) {
				Item target = PageCache.FindAttributeByName(Grid.Tiles[x][y]);
				Grid.Tiles[x][y] = null;
				if (target != null) {
					if (Grid.Items.Any(item => item == target)) {
						// The Item leaves Grid.Items only when no remaining tile anywhere in the
						// grid still maps to it. This check scans every tile, and it must run
						// after the cell has been nulled.
						if (!Grid.Tiles.SelectMany(row => row).Any(element => PageCache.FindAttributeByName(element) == target)) {
							Grid.Items.Remove(Grid.Items.First(item => item == target));
						}
					}
				}
				return;
			}
			// Recorded removals happen only while HintMenuItem is checked.
			if (!HintMenuItem.Checked) {
				return;
			}
			List<Point> points = new List<Point>();
			List<Element> elements = new List<Element>();
			// This walks the BrushSize rectangle anchored at (x,y), clipped to the grid. For
			// example, a 2x2 brush on the last column touches only the two in-bounds cells. Empty
			// cells are skipped and are not recorded.
			for (int i = x; i < x + BrushSize.X; i++) {
				for (int j = y; j < y + BrushSize.Y; j++) {
					if (i < Grid.Width) {
						if (j < Grid.Height) {
							if (Grid.Tiles[i][j] != null) {
								points.Add(new Point(i, j));
								elements.Add(Grid.Tiles[i][j]);
								Item target = PageCache.FindAttributeByName(Grid.Tiles[i][j]);
								Grid.Tiles[i][j] = null;
								if (target != null) {
									if (Grid.Items.Any(item => item == target)) {
										if (!Grid.Tiles.SelectMany(row => row).Any(element => PageCache.FindAttributeByName(element) == target)) {
											Grid.Items.Remove(Grid.Items.First(item => item == target));
										}
									}
								}
							}
						}
					}
				}
			}
			// If nothing was cleared, History is left untouched. Otherwise the redo tail is cut
			// first, so the new action lands at HistoryIndex.
			if (points.Any()) {
				if (elements.Any()) {
					SnapToTarget();
					// Points and elements are parallel lists, one index per cleared cell, and
					// replay pairs them by index.
					History.Add(new MarkAction(ToggleState.Off, points, elements));
					HistoryIndex++;
				}
			}
		}

		public void ShiftTilesDown() {
			if (HistoryIndex <= 0 || !gridEnabled) {
				return;
			}
			// Undo applies the opposite of the recorded Kind. An On action is reversed by clearing
			// its points. An Off action is reversed by restoring its stored values or elements,
			// index by index.
			MapEditorAction action = History[HistoryIndex - 1];
			TileAction tiles = action as TileAction;
			if (tiles != null) {
				if (tiles.Kind == ToggleState.On) {
					foreach (Point point in tiles.Points) {
						RevealCells(tiles.Layer, point.X, point.Y, tiles.Overwrite, false);
					}
				} else {
					for (int i = 0; i < tiles.Points.Count; i++) {
						FillCells(tiles.Layer, tiles.Points[i].X, tiles.Points[i].Y, tiles.Overwrite, false, tiles.Values[i], tiles.Names[i]);
					}
				}
			} else {
				MarkAction mark = action as MarkAction;
				if (mark != null) {
					if (mark.Kind == ToggleState.On) {
						foreach (Point point in mark.Points) {
							RemoveGroup(point.X, point.Y, false);
						}
					} else {
						for (int i = 0; i < mark.Elements.Count; i++) {
							SetCell(mark.Points[i].X, mark.Points[i].Y, mark.Elements[i], false);
						}
					}
				}
			}
			HistoryIndex--;
		}

		public void ShiftTilesUp() {
			if (HistoryIndex >= History.Count || !gridEnabled) {
				return;
			}
			// Redo applies the action in its recorded direction, mirroring ShiftTilesDown.
			MapEditorAction action = History[HistoryIndex];
			TileAction tiles = action as TileAction;
			if (tiles != null) {
				if (tiles.Kind == ToggleState.On) {
					for (int i = 0; i < tiles.Points.Count; i++) {
						FillCells(tiles.Layer, tiles.Points[i].X, tiles.Points[i].Y, tiles.Overwrite, false, tiles.Values[i], tiles.Names[i]);
					}
				} else {
					foreach (Point point in tiles.Points) {
						RevealCells(tiles.Layer, point.X, point.Y, tiles.Overwrite, false);
					}
				}
			} else {
				MarkAction mark = action as MarkAction;
				if (mark != null) {
					if (mark.Kind == ToggleState.On) {
						for (int i = 0; i < mark.Elements.Count; i++) {
							SetCell(mark.Points[i].X, mark.Points[i].Y, mark.Elements[i], false);
						}
					} else {
						foreach (Point point in mark.Points) {
							RemoveGroup(point.X, point.Y, false);
						}
					}
				}
			}
			HistoryIndex++;
		}

		public void SnapToTarget() {
			if (HistoryIndex == History.Count) {
				return;
			}
			// For example, with 5 entries and HistoryIndex 2, entries 2 to 4 are removed and
			// HistoryIndex stays 2.
			History.RemoveRange(HistoryIndex, History.Count - HistoryIndex);
			HistoryIndex = History.Count;
		}

		public void OnBoardChanged(EventArgs args) {
			// The null-conditional call does nothing when no handler is attached, and the same
			// holds for dataChanged below.
			selectionChanged?.Invoke(this, args);
		}

		public void OnGameOver(EventArgs args) {
			dataChanged?.Invoke(this, args);
		}
	}
}
