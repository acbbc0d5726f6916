/*
 * The constructor builds the editor window, lays out its controls and wires every handler, so the
 * public events only fire after construction. The companion windows are shown the first time the
 * editor appears. Opening a map replaces Map before MapLoaded is raised, and a tool click sets
 * SelectedTool before ToolChanged is raised.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The map-editor part of EditorForm, the one MainGame builds: the editor window with its view
    /// options, tools and map, and the tiles, brush, properties and layers windows shown with it.
    /// Open map loads a map file from MapDirectory, saved as JSON. Closing the editor window asks
    /// the game to exit.
    /// </summary>
    public sealed partial class EditorForm
    {
        public Form TilesWindow { get; } = new Form();
        public BrushForm BrushWindow { get; } = new BrushForm();
        public Form PropertiesWindow { get; } = new Form();
        public Form LayersWindow { get; } = new Form();
        public CheckBox ShowGridCheckBox { get; } = new CheckBox { Text = "Show grid" };
        public CheckBox SnapToGridCheckBox { get; } = new CheckBox { Text = "Snap to grid" };
        public CheckBox ShowPathsCheckBox { get; } = new CheckBox { Text = "Show paths" };
        public CheckBox ShowCollisionCheckBox { get; } = new CheckBox { Text = "Show collision" };
        public CheckBox ShowObjectsCheckBox { get; } = new CheckBox { Text = "Show objects" };
        public CheckBox BackgroundCheckBox { get; } = new CheckBox { Text = "Background" };
        public CheckBox ForegroundCheckBox { get; } = new CheckBox { Text = "Foreground" };
        public CheckBox OverlayCheckBox { get; } = new CheckBox { Text = "Overlay" };
        public CheckBox AllLayersCheckBox { get; } = new CheckBox { Text = "All layers" };
        public ToolStripMenuItem OpenMapMenuItem { get; } = new ToolStripMenuItem("Open map...");
        public ToolStripMenuItem ShowGridMenuItem { get; } = new ToolStripMenuItem("Show grid");
        public ToolStripButton PaintToolButton { get; } = new ToolStripButton("Paint");
        public ToolStripButton EraseToolButton { get; } = new ToolStripButton("Erase");
        public ToolStripButton FillToolButton { get; } = new ToolStripButton("Fill");
        public ToolStripButton SelectToolButton { get; } = new ToolStripButton("Select");
        public ToolStripButton PickToolButton { get; } = new ToolStripButton("Pick");
        public int SelectedTool { get; set; }
        public TileMap Map { get; set; }
        public int LightLevel { get; set; }
        public Point BrushSize { get; set; } = new Point(1, 1);
        public string MapDirectory { get; }
        public string TileDirectory { get; }
        public string CharacterDirectory { get; }
        public event EventHandler ExitRequested;
        public event EventHandler MapLoaded;
        public event EventHandler<int> ToolChanged;
        public event EventHandler<bool> VisibilityToggled;

        public EditorForm(string mapDirectory, string tileDirectory, string characterDirectory)
        {
            MapDirectory = mapDirectory;
            TileDirectory = tileDirectory;
            CharacterDirectory = characterDirectory;
            Form[] windows = { TilesWindow, BrushWindow, PropertiesWindow, LayersWindow };
            // With a Manual start position, each window opens at its Location as set, so whoever
            // places these windows must set Location before they are shown.
            StartPosition = FormStartPosition.Manual;
            foreach (Form window in windows)
                window.StartPosition = FormStartPosition.Manual;
            // Docking is laid out in reverse order of the Controls collection. The fill panel,
            // added first, is docked last and takes the space left under the menu and tool strips,
            // with the menu, added last, uppermost.
            Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { ShowGridCheckBox, SnapToGridCheckBox, ShowPathsCheckBox, ShowCollisionCheckBox, ShowObjectsCheckBox } });
            Controls.Add(new ToolStrip(PaintToolButton, EraseToolButton, FillToolButton, SelectToolButton, PickToolButton));
            Controls.Add(new MenuStrip { Items = { new ToolStripMenuItem("File", null, OpenMapMenuItem), new ToolStripMenuItem("View", null, ShowGridMenuItem) } });
            LayersWindow.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { BackgroundCheckBox, ForegroundCheckBox, OverlayCheckBox, AllLayersCheckBox } });
            // Only the all-layers box raises VisibilityToggled, passing its new checked state; the
            // other three layer boxes raise no event here.
            AllLayersCheckBox.CheckedChanged += (sender, e) => VisibilityToggled?.Invoke(this, AllLayersCheckBox.Checked);
            OpenMapMenuItem.Click += (sender, e) =>
            {
                using (var dialog = new OpenFileDialog { InitialDirectory = MapDirectory })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    // If reading or parsing the file fails, the exception leaves the Click handler
                    // and Map keeps its old value.
                    Map = JsonConvert.DeserializeObject<TileMap>(File.ReadAllText(dialog.FileName));
                    MapLoaded?.Invoke(this, EventArgs.Empty);
                }
            };
            // This flips the checkbox instead of keeping its own state, so the box's
            // CheckedChanged fires just as it does for a click.
            ShowGridMenuItem.Click += (sender, e) => ShowGridCheckBox.Checked = !ShowGridCheckBox.Checked;
            // Each tool's number is the one MainGame restores that tool's button by.
            ToolStripButton[] tools = { PaintToolButton, EraseToolButton, FillToolButton, SelectToolButton, PickToolButton };
            // This array runs parallel to tools: entry i is the slot for button i, so both arrays
            // must keep the same length and order.
            int[] toolSlots = { 1192, 1196, 1200, 1204, 1208 };
            for (int i = 0; i < tools.Length; i++)
            {
                // The values are copied into locals because the for loop's i is one variable
                // shared by every iteration. A handler that captured i would run with i equal to 5
                // and index past both arrays.
                ToolStripButton tool = tools[i];
                int slot = toolSlots[i];
                tool.Click += (sender, e) =>
                {
                    // This makes the buttons one exclusive group: the clicked button ends checked
                    // and the other four unchecked, even if it was already checked.
                    foreach (ToolStripButton other in tools)
                        other.Checked = other == tool;
                    // The value comes from the button's slot, not its position in the strip.
                    SelectedTool = EmbeddedData.ReadInt(slot);
                    ToolChanged?.Invoke(this, SelectedTool);
                };
            }
            // Shown fires once, on first display. Show(this) makes the editor the owner, so the
            // companion windows stay in front of it and close with it.
            Shown += (sender, e) =>
            {
                foreach (Form window in windows)
                    window.Show(this);
            };
            FormClosed += (sender, e) => ExitRequested?.Invoke(this, e);
        }
    }

    /// <summary>
    /// The brush window: whether the brush works on tiles or on objects, on tiles whether on a
    /// graphics layer or on the collision layer, and which graphics layer.
    /// </summary>
    public sealed class BrushForm : Form
    {
        public RadioButton TilesRadioButton { get; } = new RadioButton { Text = "Tiles", Checked = true };
        public RadioButton GraphicsRadioButton { get; } = new RadioButton { Text = "Graphics", Checked = true };
        public ComboBox LayerComboBox { get; } = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public BrushForm()
        {
            // The layer count is read again at every loop test. A count of zero leaves the list
            // empty, and setting SelectedIndex to 0 then throws ArgumentOutOfRangeException.
            for (int layer = 0; layer < EmbeddedData.ReadInt(1496); layer++)
                LayerComboBox.Items.Add(layer);
            LayerComboBox.SelectedIndex = 0;
            // Each panel is its own radio group, which is why two buttons start checked: Tiles
            // excludes Objects, and Graphics excludes Collision, independent of the first choice.
            var target = new FlowLayoutPanel { AutoSize = true, Controls = { TilesRadioButton, new RadioButton { Text = "Objects" } } };
            var tiles = new FlowLayoutPanel { AutoSize = true, Controls = { GraphicsRadioButton, new RadioButton { Text = "Collision" }, LayerComboBox } };
            Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { target, tiles } });
        }
    }
}
