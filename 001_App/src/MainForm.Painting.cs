/*
 * Lists the active attributes in a combo box, turns the chosen attribute into the active mark or
 * opens an item picker for it, and writes tile codes into the grid. FillCells either places one
 * code without recording it, or paints a brush area or a selected range. In the recorded case it
 * collects each changed cell with its code and tileset, so that one TileAction can be pushed on
 * the undo stack and the change count raised before the tiles are redrawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Rebuilds the combo box so that entry n describes activeAttributes[n], the one-to-one
        /// order PickMark depends on. Each entry joins the name and source with two embedded
        /// separator strings.
        /// </summary>
        public void LoadImages()
        {
            SourceComboBox.Items.Clear();

            foreach (AttributeDefinition entry in EditorState.activeAttributes)
            {
                SourceComboBox.Items.Add(entry.Name + EmbeddedStringReader.ReadPrefixedString(5116) + entry.Source + EmbeddedStringReader.ReadPrefixedString(5121));
            }
            // Setting SelectedIndex throws if the index read from embedded data is below -1 or not
            // less than the number of entries just added.
            SourceComboBox.SelectedIndex = EmbeddedDataReader.ReadInt32(2656);
        }

        /// <summary>
        /// A null entry at the selected index leaves the mark unchanged and opens nothing.
        /// </summary>
        private void PickMark()
        {
            // The combo box index is used directly on activeAttributes, so both must keep the order
            // LoadImages builds.
            AttributeDefinition definition = EditorState.activeAttributes[SourceComboBox.SelectedIndex];

            if (definition != null)
            {
                // ShowDialog is modal, so the method waits until the picker closes and then
                // returns without setting ActiveMark itself.
                if (definition.Items.Any())
                {
                    string definitionName = definition.Name;
                    CellMark currentMark = ActiveMark;
                    // With no active mark, the comparison is made against an empty name
                    // instead.
                    string currentName = (currentMark == null) ? string.Empty : currentMark.Name;

                    // The current mark goes to the picker only when it belongs to this attribute;
                    // otherwise the picker starts with no mark.
                    if (string.Equals(definitionName, currentName))
                    {
                        new ItemGridForm(this, definition, ActiveMark).ShowDialog(this);
                    }
                    else
                    {
                        new ItemGridForm(this, definition, null).ShowDialog(this);
                    }
                    return;
                }
                // An attribute with no items opens no picker and becomes the active mark directly.
                ActiveMark = new CellMark(definition);
            }
        }

        /// <summary>
        /// xPos and yPos are grid cell indices, and layer selects the codeMapping slot used in
        /// column mode. With record false, code is optional and nothing is pushed for undo.
        /// </summary>
        public void FillCells(int layer, int xPos, int yPos, bool objectLayer, bool record = true,
           int? code = null, string tileset = null)
        {
            // With no tileset images loaded, no tile code can be computed, so no cell changes and
            // no redraw happens.
            if (!Images.Any()) return;

            // Unrecorded path: places the given code, if any, on the layer or, when objectLayer is
            // set, in the opaque slot. It pushes no undo entry and leaves ChangeCount alone, but
            // still redraws.
            if (!record)
            {
                if (code.HasValue)
                {
                    if (!objectLayer)
                    {
                        Grid.tileMap[xPos][yPos].AddTile(layer, code.Value, tileset);
                    }
                    else
                    {
                        Grid.tileMap[xPos][yPos].AddOpaqueTile(code.Value, tileset);
                    }
                }

                SourceFile.ShowTiles();
                return;
            }

            // Recorded painting needs an active selection or a range selection; without either,
            // nothing is drawn or refreshed.
            if (!IsSelecting && !IsRangeSelect) return;

            // The three lists stay parallel: index k holds the cell, code and tileset of the k-th
            // change, which TileAction receives together.
            List<Point> list = new List<Point>();
            List<int> codeList = new List<int>();
            List<string> tilesetReferenceList = new List<string>();

            if (!IsRangeSelect)
            {
                // A null tileset falls back to DefaultLabel. A missing code is computed by
                // TileMath.GetCode from the picked column and row and the width of that tileset's
                // image.
                if (tileset == null) tileset = DefaultLabel;
                if (!code.HasValue)
                {
                    code = TileMath.GetCode(CellColumn, CellRow, Images[FindPageIndex(tileset)].Width);
                }

                // Column mode walks the brush rectangle starting at (xPos, yPos) and skips cells
                // past the grid edge. It changes only cells whose layer code equals a value read
                // from embedded data.
                if (ColumnModeRadio.Checked)
                {
                    for (int i = xPos; i < xPos + BrushSize.X; i += EmbeddedDataReader.ReadInt32(2668))
                    {
                        for (int e = yPos; e < yPos + BrushSize.Y; e += EmbeddedDataReader.ReadInt32(2664))
                        {
                            if (i < Grid.Width)
                            {
                                if (e < Grid.Height)
                                {
                                    if (Grid.tileMap[i][e].codeMapping[layer] == EmbeddedDataReader.ReadInt32(2660))
                                    {
                                        Grid.tileMap[i][e].AddTile(layer, code.Value, tileset);
                                        list.Add(new Point(i, e));
                                        codeList.Add(code.Value);
                                        tilesetReferenceList.Add(tileset);
                                    }
                                }
                            }
                        }
                    }

                    // Only a pass that changed at least one cell snaps the view and records an
                    // undo entry. codeList grows together with list, so the second check agrees
                    // with the first.
                    if (list.Any())
                    {
                        if (codeList.Any())
                        {
                            SnapToTarget();
                            UndoStack.Push(new TileAction((ToggleState)EmbeddedDataReader.ReadInt32(2672), list, codeList, tilesetReferenceList, layer, EmbeddedDataReader.ReadInt32(2676) != 0));
                            ChangeCount = ChangeCount + EmbeddedDataReader.ReadInt32(2680);
                        }
                    }
                }

                // Open mode applies the same brush walk to each cell's opaque tile slot instead of
                // a layer.
                if (OpenModeRadio.Checked)
                {
                    for (int i = xPos; i < xPos + BrushSize.X; i += EmbeddedDataReader.ReadInt32(2692))
                    {
                        for (int e = yPos; e < yPos + BrushSize.Y; e += EmbeddedDataReader.ReadInt32(2688))
                        {
                            if (i < Grid.Width)
                            {
                                if (e < Grid.Height)
                                {
                                    if (Grid.tileMap[i][e].opaqueTileCode == EmbeddedDataReader.ReadInt32(2684))
                                    {
                                        Grid.tileMap[i][e].AddOpaqueTile(code.Value, tileset);
                                        list.Add(new Point(i, e));
                                        codeList.Add(code.Value);
                                        tilesetReferenceList.Add(tileset);
                                    }
                                }
                            }
                        }
                    }

                    if (list.Any())
                    {
                        if (codeList.Any())
                        {
                            SnapToTarget();
                            // Unlike the column-mode entry, the layer and object flag passed here
                            // come from embedded data rather than from the arguments.
                            UndoStack.Push(new TileAction((ToggleState)EmbeddedDataReader.ReadInt32(2696), list, codeList, tilesetReferenceList, EmbeddedDataReader.ReadInt32(2700), EmbeddedDataReader.ReadInt32(2704) != 0));
                            ChangeCount = ChangeCount + EmbeddedDataReader.ReadInt32(2708);
                        }
                    }
                }
            }
            else
            {
                // Range mode: width and height are the spans from the current cell to the previous
                // one, and the loop bounds are inclusive. With CellColumn 4 and PreviousColumn 6,
                // width is 2 and i runs up to xPos + 2. If the previous cell lies left of or above
                // the current one, the span is negative and no cell is visited.
                int width = PreviousColumn - CellColumn;
                int height = PreviousRow - CellRow;
                int offsetX = EmbeddedDataReader.ReadInt32(2712);
                int offsetY = EmbeddedDataReader.ReadInt32(2716);

                for (int i = xPos; i <= xPos + width; i += EmbeddedDataReader.ReadInt32(2744))
                {
                    for (int e = yPos; e <= yPos + height; e += EmbeddedDataReader.ReadInt32(2732))
                    {
                        if (i < Grid.Width)
                        {
                            if (e < Grid.Height)
                            {
                                // Each target cell takes the source tile at the picked corner
                                // shifted by the running offsets. The code is always computed with
                                // DefaultLabel's image width and stored under that tileset.
                                int tileCode = TileMath.GetCode(CellColumn + offsetX, CellRow + offsetY, Images[FindPageIndex(DefaultLabel)].Width);

                                if (ColumnModeRadio.Checked)
                                {
                                    if (Grid.tileMap[i][e].codeMapping[layer] == EmbeddedDataReader.ReadInt32(2720))
                                    {
                                        Grid.tileMap[i][e].AddTile(layer, tileCode, DefaultLabel);
                                        list.Add(new Point(i, e));
                                        codeList.Add(tileCode);
                                        tilesetReferenceList.Add(DefaultLabel);
                                    }
                                }

                                if (OpenModeRadio.Checked)
                                {
                                    if (Grid.tileMap[i][e].opaqueTileCode == EmbeddedDataReader.ReadInt32(2724))
                                    {
                                        Grid.tileMap[i][e].AddOpaqueTile(tileCode, DefaultLabel);
                                        list.Add(new Point(i, e));
                                        codeList.Add(tileCode);
                                        tilesetReferenceList.Add(DefaultLabel);
                                    }
                                }
                            }
                        }
                        // offsetY advances with each row and is reset after each column, while
                        // offsetX advances per column, which keeps the source position in step
                        // with (i, e).
                        offsetY += EmbeddedDataReader.ReadInt32(2728);
                    }
                    offsetY = EmbeddedDataReader.ReadInt32(2736);
                    offsetX += EmbeddedDataReader.ReadInt32(2740);
                }

                if (list.Any())
                {
                    if (codeList.Any())
                    {
                        SnapToTarget();
                        // Here the action records the actual layer and objectLayer arguments.
                        UndoStack.Push(new TileAction((ToggleState)EmbeddedDataReader.ReadInt32(2748), list, codeList, tilesetReferenceList, layer, objectLayer));
                        ChangeCount = ChangeCount + EmbeddedDataReader.ReadInt32(2752);
                    }
                }
            }

            // Redraws once after any recorded pass, even when no cell matched.
            SourceFile.ShowTiles();
        }
    }
}
