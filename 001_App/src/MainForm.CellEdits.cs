/*
 * Two edit operations act on a brush-sized rectangle of grid cells that starts at (x, y).
 * RevealCells overwrites tile layer or overlay values, and SetCell places marks and registers the
 * attributes they refer to. With record set, each operation gathers the touched positions with
 * their prior contents, calls SnapToTarget, adds a TileAction or MarkAction to
 * MapEditorActionQueue and raises ChangeCount. With record cleared, only the single cell (x, y) is
 * written and nothing is queued.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        public void RevealCells(int layer, int x, int y, bool wholeCell, bool record = true)
        {
            // The unrecorded path has no bounds check and adds no undo entry. Here wholeCell picks
            // SetValue or SetLayerValue, while in the recorded path the radio buttons pick the
            // branch and wholeCell is only passed on to TileAction.
            if (!record)
            {
                if (!wholeCell)
                {
                    Grid.tileMap[x][y].SetLayerValue(layer, EmbeddedDataReader.ReadInt32(2756), string.Empty);
                }
                else
                {
                    Grid.tileMap[x][y].SetValue(EmbeddedDataReader.ReadInt32(2760), string.Empty);
                }

                // The view is refreshed after the single write, as it is at the end of the
                // recorded path.
                this.SourceFile.ShowTiles();
                return;
            }

            // Both mode branches append to these same lists, and each undo entry is built from
            // whatever they hold at that point.
            List<Point> points = new List<Point>();
            List<int> values = new List<int>();
            List<string> texts = new List<string>();
            int i;
            int j;

            if (this.ColumnModeRadio.Checked)
            {
                // The brush size is read again at every step, so the loop bound follows its
                // current value rather than one captured at the start.
                for (i = x; i < x + this.SelectedBrush.X; i += EmbeddedDataReader.ReadInt32(2776))
                {
                    for (j = y; j < y + this.SelectedBrush.Y; j += EmbeddedDataReader.ReadInt32(2772))
                    {
                        // Only the upper edges are checked, so a brush that overhangs the right or
                        // bottom of the grid is clipped. Cells whose layer value is at or below
                        // the threshold read here are neither changed nor recorded.
                        if (i < this.Grid.Width && j < this.Grid.Height && this.Grid.tileMap[i][j].Layers[layer] > EmbeddedDataReader.ReadInt32(2764))
                        {
                            // The value and tileset are read before the overwrite below, so the
                            // undo entry holds what the cell contained.
                            int value = Grid.tileMap[i][j].Layers[layer];
                            string text = Grid.tileMap[i][j].Tilesets[layer];
                            points.Add(new Point(i, j));
                            values.Add(value);
                            texts.Add(text);
                            this.Grid.tileMap[i][j].SetLayerValue(layer, EmbeddedDataReader.ReadInt32(2768), string.Empty);
                        }
                    }
                }

                // The lists grow together, so this is true once any cell changed. A brush over no
                // qualifying cells leaves the queue and ChangeCount unchanged.
                if (points.Any() && values.Any())
                {
                    this.SnapToTarget();
                    this.MapEditorActionQueue.Add(new TileAction((ToggleState)EmbeddedDataReader.ReadInt32(2780), points, values, texts, layer, wholeCell));
                    this.ChangeCount += EmbeddedDataReader.ReadInt32(2784);
                }
            }

            if (this.OpenModeRadio.Checked)
            {
                for (i = x; i < x + this.SelectedBrush.X; i += EmbeddedDataReader.ReadInt32(2800))
                {
                    for (j = y; j < y + this.SelectedBrush.Y; j += EmbeddedDataReader.ReadInt32(2796))
                    {
                        // This mirrors the column branch, but it tests and records the overlay
                        // value and tileset instead of a layer.
                        if (i < this.Grid.Width && j < this.Grid.Height && this.Grid.tileMap[i][j].Overlay > EmbeddedDataReader.ReadInt32(2788))
                        {
                            int value = this.Grid.tileMap[i][j].Overlay;
                            string text = this.Grid.tileMap[i][j].OverlayTileset;
                            points.Add(new Point(i, j));
                            values.Add(value);
                            texts.Add(text);
                            this.Grid.tileMap[i][j].SetValue(EmbeddedDataReader.ReadInt32(2792), string.Empty);
                        }
                    }
                }

                if (points.Any() && values.Any())
                {
                    this.SnapToTarget();
                    // Unlike the column branch, the layer argument comes from EmbeddedDataReader
                    // rather than the layer parameter.
                    this.MapEditorActionQueue.Add(new TileAction((ToggleState)EmbeddedDataReader.ReadInt32(2804), points, values, texts, EmbeddedDataReader.ReadInt32(2808), wholeCell));
                    this.ChangeCount += EmbeddedDataReader.ReadInt32(2812);
                }
            }

            this.SourceFile.ShowTiles();
            return;
        }

        public void SetCell(int x, int y, CellMark mark = null, bool record = true)
        {
            if (!record)
            {
                // A null mark writes nothing. Otherwise the mark replaces whatever the cell held,
                // unlike the recorded path, which fills only empty cells.
                if (mark != null)
                {
                    var check = new AttributeNameCheck();
                    this.Grid.Marks[x][y] = mark;
                    check.Target = PageCache.FindAttributeByName(mark);

                    // The target is added only when every entry passes HasOtherName. An empty
                    // collection also passes.
                    if (check.Target != null && this.Grid.Attributes.All(check.HasOtherName))
                    {
                        this.Grid.Attributes.Add(check.Target);
                    }
                }

                return;
            }

            // While this menu item is unchecked, recorded calls change nothing and queue nothing.
            if (!this.HintMenuItem.Checked)
            {
                return;
            }

            List<Point> points = new List<Point>();
            List<CellMark> marks = new List<CellMark>();
            int i;
            int j;

            for (i = x; i < x + this.SelectedBrush.X; i += EmbeddedDataReader.ReadInt32(2820))
            {
                for (j = y; j < y + this.SelectedBrush.Y; j += EmbeddedDataReader.ReadInt32(2816))
                {
                    if (i < this.Grid.Width && j < this.Grid.Height)
                    {
                        if (mark != null)
                        {
                            // Cells that already hold a mark keep it and are not recorded.
                            if (this.Grid.Marks[i][j] == null)
                            {
                                var check = new AttributeNameCheck();
                                this.Grid.Marks[i][j] = mark;
                                points.Add(new Point(i, j));
                                marks.Add(mark);
                                // The attribute is looked up from the mark, and the check below
                                // keeps it from being added when an entry fails HasOtherName.
                                check.Target = PageCache.FindAttributeByName(mark);

                                if (check.Target != null && this.Grid.Attributes.All(check.HasOtherName))
                                {
                                    this.Grid.Attributes.Add(check.Target);
                                }
                            }
                        }

                        // A cell filled just above is no longer null, so this only runs when mark
                        // is null. The position is then recorded with a null mark, and the grid
                        // itself is not written here.
                        if (this.Grid.Marks[i][j] == null)
                        {
                            points.Add(new Point(i, j));
                            marks.Add(null);
                        }
                    }
                }
            }

            // An entry is queued only when at least one position was recorded, either a filled
            // cell or an empty one seen with a null mark.
            if (points.Any() && marks.Any())
            {
                this.SnapToTarget();
                this.MapEditorActionQueue.Add(new MarkAction((ToggleState)EmbeddedDataReader.ReadInt32(2824), points, marks));
                this.ChangeCount += EmbeddedDataReader.ReadInt32(2828);
            }
        }
    }
}
