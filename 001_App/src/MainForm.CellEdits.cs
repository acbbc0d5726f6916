using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// With record false, the cell is written directly with no bounds check, no undo entry and
        /// no counter change, so x and y must already lie inside the grid.
        /// </summary>
        public void RevealCells(int layer, int x, int y, bool wholeCell, bool record = true)
        {
            if (!record)
            {
                if (!wholeCell)
                {
                    Provider068.Invoke(Grid)[x][y].SetLayerValue(layer, EmbeddedDataReader.ReadInt32(2756), string.Empty);
                }
                else
                {
                    Provider068.Invoke(Grid)[x][y].SetValue(EmbeddedDataReader.ReadInt32(2760), string.Empty);
                }

                this.SourceFile.ShowTiles();
                return;
            }

            // Both mode branches append to these same lists, and each event is built from whatever
            // they hold at that point.
            List<Point> points = Holder052.Call();
            List<int> values = HolderIroko.Call();
            List<string> texts = Holder0312.Call();
            Point size;
            int i;
            int j;

            if (Provider101.Invoke(this.ColumnModeRadio))
            {
                // The size is fetched again after every step, so the loop bound follows its
                // current value rather than one captured at the start.
                for (i = x, size = StaticHolder129.Call(this); i < x + Holder015.Call(ref size); i += EmbeddedDataReader.ReadInt32(2776), size = StaticHolder129.Call(this))
                {
                    for (j = y, size = StaticHolder129.Call(this); j < y + HolderBeech.Call(ref size); j += EmbeddedDataReader.ReadInt32(2772), size = StaticHolder129.Call(this))
                    {
                        // The selection may run past the grid edge, and the bound checks
                        // short-circuit before indexing so those positions are skipped. Only cells
                        // whose layer value is above the threshold are changed.
                        if (i < Holder124.Invoke(this.Grid) && j < Provider007.Invoke(this.Grid) && Provider024.Invoke(Provider068.Invoke(this.Grid)[i][j])[layer] > EmbeddedDataReader.ReadInt32(2764))
                        {
                            // The old value and text are captured before the write below, so the
                            // undo entry holds the previous contents.
                            int value = Provider024.Invoke(Provider068.Invoke(Grid)[i][j])[layer];
                            string text = StaticHolder044.Invoke(Provider068.Invoke(Grid)[i][j])[layer];
                            Holder004.Invoke(points, new Point(i, j));
                            StaticHolder013.Invoke(values, value);
                            Provider019.Invoke(texts, text);
                            Provider068.Invoke(this.Grid)[i][j].SetLayerValue(layer, EmbeddedDataReader.ReadInt32(2768), StaticHolder141.Text);
                        }
                    }
                }

                // An undo entry is raised and the counter advanced only when at least one cell
                // changed. An empty or off-grid selection still refreshes the tiles.
                if (Enumerable.Any(points) && Enumerable.Any(values))
                {
                    this.SnapToTarget();
                    StaticHolder111.Invoke(HolderDeodar.Call(this), new RevealEventArgs((ToggleState)EmbeddedDataReader.ReadInt32(2780), points, values, texts, layer, wholeCell));
                    int count = Holder065.Call(this);
                    StaticHolder025.Call(this, count + EmbeddedDataReader.ReadInt32(2784));
                }
            }

            if (Provider101.Invoke(this.OpenModeRadio))
            {
                for (i = x, size = StaticHolder129.Call(this); i < x + Holder015.Call(ref size); i += EmbeddedDataReader.ReadInt32(2800), size = StaticHolder129.Call(this))
                {
                    for (j = y, size = StaticHolder129.Call(this); j < y + HolderBeech.Call(ref size); j += EmbeddedDataReader.ReadInt32(2796), size = StaticHolder129.Call(this))
                    {
                        if (i < Holder124.Invoke(this.Grid) && j < Provider007.Invoke(this.Grid) && Provider131.Invoke(Provider068.Invoke(this.Grid)[i][j]) > EmbeddedDataReader.ReadInt32(2788))
                        {
                            int value = Provider131.Invoke(Provider068.Invoke(this.Grid)[i][j]);
                            string text = Holder055.Invoke(Provider068.Invoke(this.Grid)[i][j]);
                            Holder004.Invoke(points, new Point(i, j));
                            StaticHolder013.Invoke(values, value);
                            Provider019.Invoke(texts, text);
                            Provider068.Invoke(this.Grid)[i][j].SetValue(EmbeddedDataReader.ReadInt32(2792), StaticHolder141.Text);
                        }
                    }
                }

                if (Enumerable.Any(points) && Enumerable.Any(values))
                {
                    this.SnapToTarget();
                    // The layer argument here comes from embedded data rather than the layer
                    // parameter, because this branch writes whole cells.
                    StaticHolder111.Invoke(HolderDeodar.Call(this), new RevealEventArgs((ToggleState)EmbeddedDataReader.ReadInt32(2804), points, values, texts, EmbeddedDataReader.ReadInt32(2808), wholeCell));
                    int count = Holder065.Call(this);
                    StaticHolder025.Call(this, count + EmbeddedDataReader.ReadInt32(2812));
                }
            }

            this.SourceFile.ShowTiles();
            return;
        }

        public void SetCell(int x, int y, CellMark mark = null, bool record = true)
        {
            if (!record)
            {
                // The unrecorded path overwrites any existing mark and skips the bounds check.
                if (mark != null)
                {
                    var state = new CellState();
                    HolderCedar.Invoke(this.Grid)[x][y] = mark;
                    state.Target = PageCache.FindAttributeByName(mark);

                    // The target is added only when every entry passes Matches. An empty
                    // collection also passes.
                    if (state.Target != null && Enumerable.All(StaticHolder086.Invoke(this.Grid), state.Matches))
                    {
                        StaticHolder118.Invoke(StaticHolder086.Invoke(this.Grid), state.Target);
                    }
                }

                return;
            }

            // When this menu item is off, nothing is changed or recorded.
            if (!Holder0862.Invoke(this.HintMenuItem))
            {
                return;
            }

            List<Point> points = Holder052.Call();
            List<CellMark> marks = StaticHolder076.Call();
            Point size;
            int i;
            int j;

            for (i = x, size = StaticHolder129.Call(this); i < x + Holder015.Call(ref size); i += EmbeddedDataReader.ReadInt32(2820), size = StaticHolder129.Call(this))
            {
                for (j = y, size = StaticHolder129.Call(this); j < y + HolderBeech.Call(ref size); j += EmbeddedDataReader.ReadInt32(2816), size = StaticHolder129.Call(this))
                {
                    if (i < Holder124.Invoke(this.Grid) && j < Provider007.Invoke(this.Grid))
                    {
                        if (mark != null)
                        {
                            // In the recorded path, only empty cells take the mark, and cells that
                            // already have one are left alone.
                            if (HolderCedar.Invoke(this.Grid)[i][j] == null)
                            {
                                var info = new CellInfo();
                                HolderCedar.Invoke(this.Grid)[i][j] = mark;
                                Holder004.Invoke(points, new Point(i, j));
                                HolderIvy.Invoke(marks, mark);
                                info.Target = PageCache.FindAttributeByName(mark);

                                if (info.Target != null && Enumerable.All(StaticHolder086.Invoke(this.Grid), info.Matches))
                                {
                                    StaticHolder118.Invoke(StaticHolder086.Invoke(this.Grid), info.Target);
                                }
                            }
                        }

                        // A cell filled just above is no longer null, so this only runs when mark
                        // is null. The position is then recorded with ConfigHolder105.Config, and
                        // the grid itself is not written here.
                        if (HolderCedar.Invoke(this.Grid)[i][j] == null)
                        {
                            Holder004.Invoke(points, new Point(i, j));
                            HolderIvy.Invoke(marks, ConfigHolder105.Config);
                        }
                    }
                }
            }

            if (Enumerable.Any(points) && Enumerable.Any(marks))
            {
                this.SnapToTarget();
                StaticHolder111.Invoke(HolderDeodar.Call(this), new MarkEventArgs((ToggleState)EmbeddedDataReader.ReadInt32(2824), points, marks));
                int count = Holder065.Call(this);
                StaticHolder025.Call(this, count + EmbeddedDataReader.ReadInt32(2828));
            }
        }
    }
}
