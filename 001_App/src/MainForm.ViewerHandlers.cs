/*
 * Runs the tile viewer side of the main form: page lookup by label, scroll-bar and mouse-wheel
 * navigation, Shift tracking, grid settings entry, and listing or saving the current grid's
 * tilesets. FindPageIndex turns the current DefaultLabel into an index into Images, and that
 * image's size bounds the scroll ranges and the selection passed to SetSelection. The enter, leave
 * and key handlers keep isMouseOverViewer and shiftDown up to date, and the wheel handler reads
 * both flags to decide whether to scroll and in which direction. All user messages go through
 * SetStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        #region Utility

        /// <summary>
        /// Walks pageNames in order, starting from a base value and adding a fixed step for each
        /// name that does not match DefaultLabel. It returns at the first match, so with duplicate
        /// names the earliest one wins. If no name matches, it returns a separate fallback value.
        /// All three numbers are read from embedded data at this method's own offsets.
        /// </summary>
        public int FindPageIndex()
        {
            int index = EmbeddedDataReader.ReadInt32(3224);
            foreach (string pageName in pageNames)
            {
                if (string.Equals(pageName, DefaultLabel))
                    return index;
                index += EmbeddedDataReader.ReadInt32(3228);
            }

            return EmbeddedDataReader.ReadInt32(3232);
        }

        /// <summary>
        /// Performs the same walk as the parameterless overload, but compares against the label
        /// argument and reads its numbers from its own offsets. Comparison is ordinal and
        /// case-sensitive, so a null label matches only a null entry.
        /// </summary>
        public int FindPageIndex(string label)
        {
            int index = EmbeddedDataReader.ReadInt32(3236);
            foreach (string pageName in pageNames)
            {
                if (string.Equals(pageName, label))
                    return index;
                index += EmbeddedDataReader.ReadInt32(3240);
            }

            return EmbeddedDataReader.ReadInt32(3244);
        }
        #endregion

        #region General Method

        /// <summary>
        /// Copies the text settings into Grid exactly as given, with no parsing or validation. Only
        /// the area lookup below can leave a value unchanged.
        /// </summary>
        public void AddFileEntry(string widthText, string heightText, string areaName, bool shuffle, string displayName, string score, string timeLimit, string seed, bool autoSave)
        {
            AreaNameFilter filter = new AreaNameFilter();
            filter.Name = areaName;
            Grid.WidthText = widthText;
            Grid.HeightText = heightText;
            Grid.Shuffle = shuffle;
            Grid.DisplayName = displayName;
            Grid.Score = score;
            Grid.TimeLimit = timeLimit;
            Grid.Seed = seed;
            Grid.AutoSave = autoSave;
            // An empty name resets the area to null. A non-empty name with no matching area
            // leaves the area unchanged.
            if (!string.IsNullOrEmpty(filter.Name))
            {
                // When several definitions match the name, the first one in LoadAll order is
                // assigned.
                if (AreaDefinition.LoadAll().Any(filter.MatchesName))
                {
                    Grid.Area = AreaDefinition.LoadAll().First(filter.MatchesName);
                }
            }
            else
            {
                Grid.Area = null;
            }

            // Passing a null colour leaves the choice of colour to SetStatus.
            SetStatus(EmbeddedStringReader.ReadPrefixedString(5865), null);
        }

        /// <summary>
        /// Writes a heading and then each distinct non-empty tileset name from Grid.tileMap, first
        /// for layers and then for overlays. It does nothing when gridEnabled is false.
        /// </summary>
        private void ListUsedTilesets()
        {
            IEnumerable<string> overlayTilesets;
            if (gridEnabled)
            {
                // Both queries are deferred, so tileMap is only read when each foreach loop
                // enumerates its query.
                IEnumerable<string> layerTilesets = Grid.tileMap.SelectMany(CallbackCache.Instance.SelectLayerTilesets).Distinct();
                overlayTilesets = Grid.tileMap.SelectMany(CallbackCache.Instance.SelectOverlayTilesets).Distinct();
                SetStatus(EmbeddedStringReader.ReadPrefixedString(5912), Color.Black);
                foreach (string layerTileset in layerTilesets)
                {
                    if (!string.IsNullOrEmpty(layerTileset))
                    {
                        SetStatus(layerTileset, Color.Black);
                    }
                }

                // A call with no text and no colour ends the layer group before the overlay
                // heading is written.
                SetStatus(null, null);
                SetStatus(EmbeddedStringReader.ReadPrefixedString(5955), Color.Black);
                foreach (string overlayTileset in overlayTilesets)
                {
                    if (!string.IsNullOrEmpty(overlayTileset))
                    {
                        SetStatus(overlayTileset, Color.Black);
                    }
                }

                SetStatus(null, null);
            }
        }

        private void NotifyMapEdited(int newInterval)
        {
            // Copying the delegate to a local first means that an unsubscribe happening between
            // the null check and the call cannot leave a null to invoke.
            MapEditedHandler handler = mapEdited;
            if (handler == null)
            {
                return;
            }

            handler(this, newInterval);
        }
        #endregion

        #region EventHandler

        /// <summary>
        /// DefaultLabel must be set first, because every FindPageIndex call below reads it to
        /// choose the image.
        /// </summary>
        private void HandlePageSelected(object sender, EventArgs e)
        {
            DefaultLabel = fileComboBox.SelectedItem.ToString();
            verticalScroll.Value = EmbeddedDataReader.ReadInt32(3248);
            horizontalScroll.Value = EmbeddedDataReader.ReadInt32(3252);
            // The scroll maximum is the image size divided by an embedded divisor. Integer
            // division truncates, so any leftover partial cell cannot be reached by scrolling.
            verticalScroll.Maximum = Images[FindPageIndex()].Height / EmbeddedDataReader.ReadInt32(3256);
            horizontalScroll.Maximum = Images[FindPageIndex()].Width / EmbeddedDataReader.ReadInt32(3260);
            CellHeight = EmbeddedDataReader.ReadInt32(3264);
            CellWidth = EmbeddedDataReader.ReadInt32(3268);
            IsSelecting = EmbeddedDataReader.ReadInt32(3272) != 0;
            IsRangeSelect = EmbeddedDataReader.ReadInt32(3276) != 0;
            SetSelection(EmbeddedDataReader.ReadInt32(3280), EmbeddedDataReader.ReadInt32(3284), Images[FindPageIndex()].Width, Images[FindPageIndex()].Height);
            PreviewBox.Invalidate();
        }

        private void RefreshLayout(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        private void HandleFitMenuClick(object sender, EventArgs e)
        {
            // Checked becomes true only when its current state, taken as 0 or 1, equals the
            // embedded value.
            ExportItem.Checked = (ExportItem.Checked ? 1 : 0) == EmbeddedDataReader.ReadInt32(3288);
        }

        private void HandleMouseEnter(object sender, EventArgs e)
        {
            isMouseOverViewer = EmbeddedDataReader.ReadInt32(3292) != 0;
        }

        private void HandleMouseLeave(object sender, EventArgs e)
        {
            // Leaving the viewer also repaints the whole form, so nothing drawn for the hover
            // state stays on screen.
            isMouseOverViewer = EmbeddedDataReader.ReadInt32(3296) != 0;
            Invalidate(true);
        }

        private void HandleResize(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        private void HandleSaveSheetClick(object sender, EventArgs e)
        {
            if (gridEnabled)
            {
                // The file path is built from the area directory, the grid name and the current
                // time. The directory is created before saving so that Save does not fail on a
                // missing folder.
                string path = string.Format(EmbeddedStringReader.ReadPrefixedString(6012), PageCache.areaDirectory, Grid.Name, DateTime.Now);
                if (!Directory.Exists(PageCache.areaDirectory))
                {
                    Directory.CreateDirectory(PageCache.areaDirectory);
                }

                // The using block disposes the sheet bitmap once it has been written as PNG.
                using (Bitmap sheet = BuildTileSheet(Grid))
                {
                    sheet.Save(path, ImageFormat.Png);
                }
                SetStatus(EmbeddedStringReader.ReadPrefixedString(6083) + path, Color.OrangeRed);
            }
        }

        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            if (!isMouseOverViewer)
            {
                return;
            }

            // Delta is divided by an embedded divisor and negated, so a positive Delta gives
            // negative steps. Any delta smaller than the divisor truncates to zero and is ignored.
            int steps = -(e.Delta / EmbeddedDataReader.ReadInt32(3300));
            if (steps != 0)
            {
                // Without Shift the wheel moves the vertical bar, and with Shift it moves the
                // horizontal bar. A move that would pass Minimum or Maximum is dropped entirely
                // rather than clamped. For example, with Value 2, Minimum 0 and steps -3, the sum
                // is -1, so nothing changes.
                if (!shiftDown)
                {
                    if (steps < EmbeddedDataReader.ReadInt32(3304))
                    {
                        if (verticalScroll.Value + steps >= verticalScroll.Minimum)
                        {
                            verticalScroll.Value += steps;
                        }
                    }
                    else if (verticalScroll.Value + steps <= verticalScroll.Maximum)
                    {
                        verticalScroll.Value += steps;
                    }
                }
                else if (steps < EmbeddedDataReader.ReadInt32(3308))
                {
                    if (horizontalScroll.Value + steps >= horizontalScroll.Minimum)
                    {
                        horizontalScroll.Value += steps;
                    }
                }
                else if (horizontalScroll.Value + steps <= horizontalScroll.Maximum)
                {
                    horizontalScroll.Value += steps;
                }
            }
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // The key code is compared as an int against an embedded value. Only that one key
            // changes shiftDown, and the key-up handler sets it from its own embedded value.
            if ((int)e.KeyCode == EmbeddedDataReader.ReadInt32(3312))
            {
                shiftDown = EmbeddedDataReader.ReadInt32(3316) != 0;
            }
        }

        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == EmbeddedDataReader.ReadInt32(3320))
            {
                shiftDown = EmbeddedDataReader.ReadInt32(3324) != 0;
            }
        }

        private void HandleVerticalScroll(object sender, EventArgs e)
        {
            // Returning early when Images is empty keeps the FindPageIndex lookup from indexing
            // into an empty list.
            if (!Images.Any())
            {
                return;
            }

            int verticalValue = verticalScroll.Value;
            int horizontalValue = horizontalScroll.Value;
            // The selection origin is each scroll value multiplied by an embedded factor. The
            // selection size is the full width and height of the current page image.
            SetSelection(horizontalValue * EmbeddedDataReader.ReadInt32(3328), verticalValue * EmbeddedDataReader.ReadInt32(3332), Images[FindPageIndex()].Width, Images[FindPageIndex()].Height);
            IsSelecting = EmbeddedDataReader.ReadInt32(3336) != 0;
            CellWidth = verticalValue;
        }

        private void HandleHorizontalScroll(object sender, EventArgs e)
        {
            if (!Images.Any())
            {
                return;
            }

            int horizontalValue = horizontalScroll.Value;
            int verticalValue = verticalScroll.Value;
            // This mirrors the vertical handler: the same origin calculation is applied to the
            // same two scroll values.
            SetSelection(horizontalValue * EmbeddedDataReader.ReadInt32(3340), verticalValue * EmbeddedDataReader.ReadInt32(3344), Images[FindPageIndex()].Width, Images[FindPageIndex()].Height);
            IsSelecting = EmbeddedDataReader.ReadInt32(3348) != 0;
            CellHeight = horizontalValue;
        }

        private void HandleSaveMapClick(object sender, EventArgs e)
        {
            // Saving the map only calls RefreshPage, so any saving behaviour is whatever
            // RefreshPage does.
            RefreshPage();
        }

        private void HandleFillGridClick(object sender, EventArgs e)
        {
            PaintImageGrid();
        }
        #endregion
    }
}
