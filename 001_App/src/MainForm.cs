using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.IO;

namespace App
{
    public sealed partial class MainForm : Form
    {
        #region Constants

        private const int TILE_COUNT_THRESHOLD = 512;

        #endregion

        #region Variables

        public string DefaultLabel;

        /// <summary>
        /// Graphics to which the map editor is drawn.
        /// </summary>
        public Graphics Canvas;

        #endregion

        #region Fields

        private Rectangle SelectionRect;
        private int CellColumn;
        private int CellRow;
        private int PreviousColumn;
        private int PreviousRow;
        private int PixelX;
        private int PixelY;
        private int LastPixelX;
        private int LastPixelY;
        private bool IsSelecting;
        private bool IsRangeSelect;

        public int CellWidth;
        public int CellHeight;
        public AreaRecord Grid;
        public TileBoardForm SourceFile;
        public TextViewerForm Redo;

        private EventHandler dataChanged;
        private EventHandler selectionChanged;
        private MapEditedHandler mapEdited;

        private bool isMouseOverViewer;
        private bool shiftDown;

        /// <summary>
        /// Action queue and position within action queue for performing undo/redo actions.
        /// </summary>
        private List<MapEditorAction> mapEditorActionQueue;
        private int mapEditorActionQueuePosition;

        /// <summary>
        /// The brush that will be used to apply tiles.
        /// </summary>
        private Point selectedBrush;

        /// <summary>
        /// The currently selected tile attribute to paint into attribute tile map. 
        /// </summary>
        private CellMark selectedAttribute;

        /// <summary>
        /// Both stay null until a save or a change is first recorded.
        /// </summary>
        private DateTime? _lastSave;
        private DateTime? LastChanged;

        /// <summary>
        /// The interval to wait between automatic saves.
        /// </summary>
        private int autoSaveInterval;

        /// <summary>
        /// The mouse position on the tile map's graphics panel, in pixels.
        /// </summary>
        private Point? tileMapMousePosition;

        /// <summary>
        /// The mouse position on the attribute map's graphics panel, in pixels.
        /// </summary>
        private Point? attributeMapMousePosition;

        /// <summary>
        /// The current zoom level.
        /// </summary>
        private float zoomLevel;

        /// <summary>
        /// Current darkness level.
        /// </summary>
        private byte currentDarkness;

        /// <summary>
        /// Owner form of the map editor.
        /// </summary>
        private Form owner;

        #endregion

        #region Controls

        private IContainer components;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem editMenu;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem newMapItem;
        private ToolStripMenuItem openMapItem;
        private ToolStripMenuItem saveMapItem;
        private ToolStripMenuItem saveAsItem;
        private Timer autoSaveTimer;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        public PictureBox PreviewBox;
        public VScrollBar verticalScroll;
        private HScrollBar horizontalScroll;
        private ToolStripSeparator separator1;
        private ToolStripMenuItem menuItem4;
        private ToolStripSeparator separator2;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
        private GroupBox layerGroup;
        private Button addLayerButton;
        private Button removeLayerButton;
        private Button moveUpButton;
        private Button moveDownButton;
        public Button applyButton;
        private ToolStripMenuItem menuItem7;
        private ToolStripMenuItem menuItem8;
        public ToolStripMenuItem ViewTilesItem;
        public ToolStripMenuItem ZoomInItem;
        public ToolStripMenuItem ZoomOutItem;
        public ToolStripMenuItem RotateLeftItem;
        public ToolStripMenuItem RotateRightItem;
        public ToolStripMenuItem FlipItem;
        private ToolStripSeparator separator3;
        private ToolStripMenuItem menuItem9;
        public ToolStripMenuItem toggleMenuItem;
        private ToolStripSeparator separator4;
        public ToolStripMenuItem menuItem10;
        private ToolStripMenuItem menuItem11;
        private ToolStripMenuItem menuItem12;
        private ToolStripMenuItem menuItem13;
        public ToolStripMenuItem menuItem14;
        public ToolStripMenuItem HintMenuItem;
        private ToolStripSeparator separator5;
        public ToolStripMenuItem menuItem15;
        public ToolStripMenuItem menuItem16;
        private ToolStripSeparator separator6;
        public ToolStripMenuItem ExportItem;
        private ToolStripMenuItem menuItem17;
        private ToolStripMenuItem menuItem18;
        private DevExpress.XtraEditors.ComboBoxEdit fileComboBox;
        public Label statusLabel;
        private Label label1;
        private Label label2;
        public Label zoomLabel;
        public RadioButton tileModeRadio;
        public RadioButton attributeModeRadio;
        private GroupBox optionGroupA;
        private Button button1;
        public ComboBox SourceComboBox;
        private GroupBox optionGroupB;
        public TrackBar LevelTrack;
        public RadioButton OpenModeRadio;
        public RadioButton ColumnModeRadio;
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        public TextBox SecondBox;
        public TextBox FirstBox;
        public RadioButton GridRadio;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private RadioButton radioButton11;
        public RadioButton OutlineRadio;
        private Label label5;

        #endregion

        #region Sources

        public List<Image> Images = new List<Image>();
        public List<string> pageNames = new List<string>();
        public List<int> pageIndices = new List<int>();

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref="MainForm"/>.
        /// </summary>
        /// <param name="addViewer">Whether to show the tile board window.</param>
        /// <param name="addScenery">Whether to show the text viewer window.</param>
        /// <param name="owner">Owner form of the map editor.</param>
        public MainForm(
            bool addViewer, 
            bool addScenery,
            Form owner)
        {
            InitializeControls();

            // Creating the folder up front makes the listing below return no files on a first run
            // instead of throwing DirectoryNotFoundException.
            if (!Directory.Exists(PageCache.dataDirectory))
            {
                Directory.CreateDirectory(PageCache.dataDirectory);
            }

            // GetFiles does not promise any order, so which page comes first, and so which one is
            // preselected, depends on the file system.
            var tileSheetFiles = new DirectoryInfo(PageCache.dataDirectory).GetFiles(
                string.Format(AppStrings.TileMapFormatPattern, PageCache.pagePattern));

            // Images, pageNames, pageIndices and the combo box items are filled in the same pass,
            // so one index names the same page in all four.
            for (var i = 0; i < tileSheetFiles.Length; i++)
            {
                var tileSheetFile = tileSheetFiles[i];
                var tileSheetName = tileSheetFile.Name;

                // Image.FromFile keeps the file locked while the image is alive and throws if the
                // file is missing or is not an image format it can read.
                var tileSheet = Image.FromFile(Path.Combine(PageCache.dataDirectory, tileSheetName));

                Images.Add(tileSheet);
                // The page name is the file name without its extension.
                pageNames.Add(Path.GetFileNameWithoutExtension(tileSheetFile.Name));
                // Despite the list's name, this holds each sheet's height in pixels.
                pageIndices.Add(tileSheet.Height);

                fileComboBox.Properties.Items.Add(Path.GetFileNameWithoutExtension(tileSheetFile.Name));
            }

            // With no page files, DefaultLabel stays null.
            if (pageNames.Any())
            {
                DefaultLabel = pageNames.First();
            }

            PageCache.LoadAreas();
            PageCache.LoadAttributeDefinitions();

            // Reads PreviewBox's size, so this must run after InitializeControls has created and
            // sized it.
            SelectionRect = new Rectangle(
                AppStrings.MapEditorGraphicsPanelOffsetX,
                AppStrings.MapEditorGraphicsPanelOffsetY,
                PreviewBox.Width,
                PreviewBox.Height);

            if (fileComboBox.Properties.Items.Count > 0)
            {
                // Setting SelectedIndex raises the combo box's selection event here, before the
                // helper windows and the undo list exist.
                fileComboBox.SelectedIndex = 0;
            }

            Location = new Point(0, 0);
            MouseWheel += HandleMouseWheel;

            SourceFile = new TileBoardForm(this);
            Redo = new TextViewerForm();

            this.owner = owner;

            // Showing with an owner keeps the helper window above that form and minimizes it along
            // with it.
            if (addViewer)
            {
                SourceFile.Show(this.owner);
            }
            if (addScenery)
            {
                Redo.Show(this.owner);
            }

            // The undo history starts empty, and its position keeps its default of 0.
            MapEditorActionQueue = new List<MapEditorAction>();

            // The track bar runs opposite to darkness. With a maximum of 10 and a starting level
            // of 3, the bar is set to 7.
            LevelTrack.Value = AppStrings.MapEditorDarknessMaximumLevel - AppStrings.MapEditorDarknessStartingLevel;

            LoadImages();

            // The owner is set only after the helper windows have been shown.
            Owner = this.owner;

            OnBoardChanged(EventArgs.Empty);
        }

        #endregion

        #region Events

        public event EventHandler DataChanged
        {
            // Handlers for this event are kept in dataChanged, so raising dataChanged is what
            // reaches DataChanged subscribers.
            add => dataChanged += value;
            remove => dataChanged -= value;
        }

        public event EventHandler SelectionChanged
        {
            // Handlers for this event are kept in selectionChanged, so raising selectionChanged is
            // what reaches SelectionChanged subscribers.
            add => selectionChanged += value;
            remove => selectionChanged -= value;
        }

        public event MapEditedHandler MapEdited
        {
            // Handlers for this event are kept in mapEdited.
            add => mapEdited += value;
            remove => mapEdited -= value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties only pass through to their backing fields and do no checking or
        /// notifying.
        /// </summary>
        public List<MapEditorAction> MapEditorActionQueue
        {
            get => mapEditorActionQueue;
            set => mapEditorActionQueue = value;
        }

        public int MapEditorActionQueuePosition
        {
            get => mapEditorActionQueuePosition;
            set => mapEditorActionQueuePosition = value;
        }

        /// <summary>
        /// The brush that will be used to apply tiles.
        /// </summary>
        public Point SelectedBrush
        {
            get => selectedBrush;
            set => selectedBrush = value;
        }

        /// <summary>
        /// The currently selected tile attribute to paint into attribute tile map. 
        /// </summary>
        public CellMark SelectedAttribute
        {
            get => selectedAttribute;
            set => selectedAttribute = value;
        }

        /// <summary>
        /// The interval to wait between automatic saves.
        /// </summary>
        public int AutoSaveInterval
        {
            get => autoSaveInterval;
            set => autoSaveInterval = value;
        }

        /// <summary>
        /// The mouse position on the tile map's graphics panel, in pixels.
        /// </summary>
        public Point? TileMapMousePosition
        {
            get => tileMapMousePosition;
            set => tileMapMousePosition = value;
        }

        /// <summary>
        /// The mouse position on the attribute map's graphics panel, in pixels.
        /// </summary>
        public Point? AttributeMapMousePosition
        {
            get => attributeMapMousePosition;
            set => attributeMapMousePosition = value;
        }

        /// <summary>
        /// The current zoom level.
        /// </summary>
        public float ZoomLevel
        {
            get => zoomLevel;
            set => zoomLevel = value;
        }

        /// <summary>
        /// Current darkness level.
        /// </summary>
        public byte CurrentDarkness
        {
            get => currentDarkness;
            set => currentDarkness = value;
        }

        /// <summary>
        /// CreateParams is read when the window handle is created, so changes here take effect only
        /// at that point.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                // Adds one extended window style bit on top of the base styles and leaves the
                // other bits as they are.
                createParams.ExStyle |= 0x0020000;

                return createParams;
            }
        }

        #endregion
    }
}
