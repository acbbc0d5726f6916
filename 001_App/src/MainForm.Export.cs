/*
 * Exports the linked map grid as one stitched image. ExportImage walks the cells breadth-first
 * from Grid at (0,0) and records a grid position for each. It then saves each cell's tile sheet as
 * a temporary PNG, loads it with NetVips and inserts it into a growing canvas at that position,
 * scaled to pixels. The canvas is written under PageCache.areaDirectory and the temporary folder
 * is removed. The other handlers open modal dialogs, exit the application, or flip a menu check
 * mark.
 */
using DevExpress.XtraEditors;
using NetVips;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Image = NetVips.Image;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void ExportImage()
        {
            if (!gridEnabled)
            {
                return;
            }

            SetStatus(Strings.S_6138, Color.Pink);
            Dictionary<Cell, Point> locations = new Dictionary<Cell, Point>();
            HashSet<string> queuedNames = new HashSet<string>();


            Queue<(Cell, Point)> queue = new Queue<(Cell, Point)>();
            // The walk starts at the root grid; each direction's EnqueueNeighbour call shares the
            // name set and the queue, and its return value is ignored.
            queue.Enqueue((Grid, new Point(0, 0)));


            _ = queuedNames.Add(Grid.Value);
            SetStatus(Strings.S_6251);
            while (queue.Count > 0)
            {
                (Cell map, Point position) = queue.Dequeue();
                // Dictionary.Add throws on a repeated key, so each cell must reach the queue only
                // once.
                locations.Add(map, position);
                _ = EnqueueNeighbour(queuedNames, queue, map, position, map.Up, "u");
                _ = EnqueueNeighbour(queuedNames, queue, map, position, map.Down, "d");
                _ = EnqueueNeighbour(queuedNames, queue, map, position, map.Left, "l");
                _ = EnqueueNeighbour(queuedNames, queue, map, position, map.Right, "r");
            }
            int offsetX = SIZE_OFFSET;
            int offsetY = SIZE_OFFSET;
            // The canvas starts as a small black square; Insert with expand grows it to fit each
            // tile.
            Image canvas = Image.Black(offsetX, offsetY);
            int marked = 0;
            int originX = 0;
            int originY = 0;

            string outDir = Path.Combine(PageCache.areaDirectory, Strings.S_6972);
            _ = Directory.CreateDirectory(path: outDir);
            foreach (KeyValuePair<Cell, Point> entry in locations)
            {
                Cell map = entry.Key;
                Point p = entry.Value;
                using (Bitmap sheet = BuildTileSheet(map))
                {
                    sheet.Save(string.Format(Strings.S_7029, outDir, p), ImageFormat.Png);
                }
                Image current = Image.NewFromFile(string.Format(Strings.S_7029, outDir, p), null, (Enums.Access)Enum.Parse(typeof(Enums.Access), Strings.S_7052.Replace("-", ""), true));
                Image previous = canvas;
                // The pixel offset is the shifted grid position times the cell's pixel size: with
                // p.X + originX = 2, Grid.Width 16 and TILE_SIZE 32, x is 1024.
                canvas = canvas.Insert(current, (p.X + originX) * Grid.Width * TILE_SIZE,
                    (p.Y + originY) * Grid.Height * TILE_SIZE, expand: true);
                // The merged image holds its own references to both inputs.
                previous.Dispose();
                current.Dispose();
                // When a shifted position falls below EXPAND_MIN, the origin grows by the
                // shortfall; two short moves every later tile two cells along that axis.
                if (p.X + originX < EXPAND_MIN)
                {
                    originX += (EXPAND_MIN - (p.X + originX));
                }
                if (p.Y + originY < EXPAND_MIN)
                {
                    originY += (EXPAND_MIN - (p.Y + originY));
                }

                SetStatus(string.Format(Strings.S_7073, ++marked, locations.Count));
            }
            SetStatus(Strings.S_7110);

            string fileName = string.Format(Strings.S_7161, PageCache.areaDirectory, DateTime.Now);
            if (!Directory.Exists(PageCache.areaDirectory))
            {
                _ = Directory.CreateDirectory(PageCache.areaDirectory);
            }
            canvas.WriteToFile(fileName);
            // The canvas is disposed and the folder deleted only after WriteToFile, because
            // NetVips reads the tile PNGs lazily while writing.
            canvas.Dispose();
            Directory.Delete(outDir, true);
            SetStatus(Strings.S_7236 + fileName + Strings.S_7313, Color.OrangeRed);
        }





        private void HandleExportWorldClick(object sender, EventArgs e)
        {
            ExportImage();
        }

        private void HandleAttributesClick(object sender, EventArgs e)
        {
            // Modal dialog owned by this form; its result is discarded.
            _ = new EntryEditorForm(this).ShowDialog(this);
        }

        private void HandleAreasClick(object sender, EventArgs e)
        {
            _ = new PageEditorForm(this).ShowDialog(this);
        }

        private void HandleExitClick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void HandleHelpClick(object sender, EventArgs e)
        {
            _ = new HelpForm(this).ShowDialog(this);
        }

        private void HandleToggleOptionClick(object sender, EventArgs e)
        {
            // Only the check mark changes here; nothing else reads it in this method.
            toggleMenuItem.Checked = !toggleMenuItem.Checked;
        }
    }
}
