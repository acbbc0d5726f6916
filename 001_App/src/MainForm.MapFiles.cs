using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>Pixel size of one map cell in an exported sheet, the tile size of the pages.</summary>
        private const int TILE_SIZE = 512;
        /// <summary>Edge of the export canvas before the first map is inserted.</summary>
        private const int SIZE_OFFSET = 1;
        /// <summary>Lowest map position on the export canvas: maps further left or up move the origin.</summary>
        private const int EXPAND_MIN = 0;

        /// <summary>When the status window was last shown.</summary>
        private DateTime? lastStatusTime;

        /// <summary>The cell under the pointer on the tile layer and on the mark layer, set by the
        /// window that shows the map.</summary>
        public Point? PartCursor { get; set; }
        public Point? ElementCursor { get; set; }
        public Point? SelectedCell => PartCursor;

        private bool gridEnabled => Grid != null;

        public Point BrushSize => SelectedBrush;
        private CellMark ActiveMark { get => SelectedAttribute; set => SelectedAttribute = value; }
        public List<MapEditorAction> UndoStack => MapEditorActionQueue;
        private List<MapEditorAction> History => MapEditorActionQueue;
        private float CurrentZoom => ZoomLevel;
        private int ReloadInterval => AutoSaveInterval;
        private ToolStripMenuItem FirstOptionItem => menuItem14;
        private ToolStripMenuItem ShowTileBoardItem => menuItem15;
        private ToolStripMenuItem ShowStatusItem => menuItem16;

        /// <summary>Moving in the undo list is a change of the map, which the timer saves later.</summary>
        public int ChangeCount
        {
            get => MapEditorActionQueuePosition;
            set
            {
                MapEditorActionQueuePosition = value;
                LastChanged = DateTime.Now;
            }
        }

        private int HistoryIndex { get => ChangeCount; set => ChangeCount = value; }

        public void ApplyCellMark(CellMark mark)
        {
            ActiveMark = mark;
        }

        public void SetSelection(int x, int y, int width, int height)
        {
            SelectionRect = new Rectangle(x, y, width, height);
            OnBoardChanged(EventArgs.Empty);
        }

        /// <summary>Loads the map with this name into Grid, with its area and attributes, and rebuilds the mark picker.</summary>
        public void OpenPage(string name)
        {
            Grid = LoadMap(name);
            Text = EmbeddedStringReader.ReadPrefixedString(2952) + Grid.Name;
            PageCache.AddArea(Grid);
            PageCache.LoadAttributeDefinitions(Grid);
            LoadImages();
            MapEditorActionQueue.Clear();
            MapEditorActionQueuePosition = 0;
            LastChanged = null;
            SourceFile.ShowTiles();
        }

        /// <summary>Saves the map under its name.</summary>
        public void RefreshPage()
        {
            if (!gridEnabled)
            {
                return;
            }

            Grid.FilePath = TileMath.MapPath(Grid.Name);
            File.WriteAllText(Grid.FilePath, JsonConvert.SerializeObject(Grid));
            _lastSave = DateTime.Now;
            LastChanged = null;
        }

        private static AreaRecord LoadMap(string name)
        {
            string path = TileMath.MapPath(name);
            AreaRecord map = JsonConvert.DeserializeObject<AreaRecord>(File.ReadAllText(path));
            map.FilePath = path;
            return map;
        }

        /// <summary>
        /// Queues the neighbour with this name, one step in the given direction (u, d, l or r), if
        /// it exists and hasn't been queued yet.
        /// </summary>
        private static bool EnqueueNeighbour(HashSet<string> seen, Queue<(AreaRecord, Point)> queue, AreaRecord current, Point position, string next, string direction)
        {
            if (string.IsNullOrEmpty(next) || !seen.Add(next))
            {
                return false;
            }

            switch (direction)
            {
                case "u": position.Y--; break;
                case "d": position.Y++; break;
                case "l": position.X--; break;
                case "r": position.X++; break;
            }

            queue.Enqueue((LoadMap(next), position));
            return true;
        }

        private void OpenMapClick(object sender, EventArgs e)
        {
            new SearchForm(this).ShowDialog(this);
        }
    }
}
