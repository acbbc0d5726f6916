using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Creates the menus, the page viewer with its scroll bars and the option panels, and
        /// attaches each handler to its control.
        /// </summary>
        private void InitializeControls()
        {
            components = new Container();
            autoSaveTimer = new Timer(components);
            mainMenu = new MenuStrip();
            fileMenu = new ToolStripMenuItem("File");
            editMenu = new ToolStripMenuItem("Edit");
            viewMenu = new ToolStripMenuItem("View");
            toolsMenu = new ToolStripMenuItem("Tools");
            helpMenu = new ToolStripMenuItem("Help");
            newMapItem = new ToolStripMenuItem("New map");
            openMapItem = new ToolStripMenuItem("Open map...", null, OpenMapClick);
            saveMapItem = new ToolStripMenuItem("Save map", null, HandleSaveMapClick);
            saveAsItem = new ToolStripMenuItem("Map properties...", null, ShowMapPropertiesDialog);
            menuItem1 = new ToolStripMenuItem("Save sheet image", null, HandleSaveSheetClick);
            menuItem2 = new ToolStripMenuItem("Export world image", null, HandleExportWorldClick);
            menuItem3 = new ToolStripMenuItem("Exit", null, HandleExitClick);
            menuItem4 = new ToolStripMenuItem("Undo", null, OnUndoClick);
            menuItem5 = new ToolStripMenuItem("Redo", null, OnRedoClick);
            menuItem6 = new ToolStripMenuItem("Clear grid", null, ClearGridCells);
            menuItem7 = new ToolStripMenuItem("Step back", null, OnStepBackClick);
            menuItem8 = new ToolStripMenuItem("Step forward", null, OnStepForwardClick);
            menuItem9 = new ToolStripMenuItem("Fit", null, HandleFitMenuClick);
            menuItem10 = new ToolStripMenuItem();
            menuItem11 = new ToolStripMenuItem("Attributes...", null, HandleAttributesClick);
            menuItem12 = new ToolStripMenuItem("Areas...", null, HandleAreasClick);
            menuItem13 = new ToolStripMenuItem("List used sheets", null, OnListUsedSheetsClick);
            menuItem14 = new ToolStripMenuItem("First option", null, OnToggleFirstOption);
            HintMenuItem = new ToolStripMenuItem("Edit marks", null, OnToggleSecondOption);
            menuItem15 = new ToolStripMenuItem("Tile board", null, ShowTileBoard);
            menuItem16 = new ToolStripMenuItem("Status", null, ShowStatusWindow);
            ExportItem = new ToolStripMenuItem("Export", null, SyncExportItemState);
            menuItem17 = new ToolStripMenuItem("Options...", null, OnShowDialogClick);
            menuItem18 = new ToolStripMenuItem("Help", null, HandleHelpClick);
            ViewTilesItem = new ToolStripMenuItem("View tiles", null, ToggleViewTiles);
            ZoomInItem = new ToolStripMenuItem("Zoom in", null, ApplyZoomInMode);
            ZoomOutItem = new ToolStripMenuItem("Zoom out", null, ApplyZoomOutMode);
            RotateLeftItem = new ToolStripMenuItem("Rotate left", null, ApplyRotateLeftMode);
            RotateRightItem = new ToolStripMenuItem("Rotate right", null, ApplyRotateRightMode);
            FlipItem = new ToolStripMenuItem("Flip", null, ApplyFlipMode);
            toggleMenuItem = new ToolStripMenuItem("Toggle", null, HandleToggleOptionClick);
            separator1 = new ToolStripSeparator();
            separator2 = new ToolStripSeparator();
            separator3 = new ToolStripSeparator();
            separator4 = new ToolStripSeparator();
            separator5 = new ToolStripSeparator();
            separator6 = new ToolStripSeparator();
            PreviewBox = new PictureBox();
            verticalScroll = new VScrollBar();
            horizontalScroll = new HScrollBar();
            layerGroup = new GroupBox();
            addLayerButton = new Button();
            removeLayerButton = new Button();
            moveUpButton = new Button();
            moveDownButton = new Button();
            applyButton = new Button();
            fileComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            statusLabel = new Label();
            zoomLabel = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            tileModeRadio = new RadioButton();
            attributeModeRadio = new RadioButton();
            optionGroupA = new GroupBox();
            button1 = new Button();
            SourceComboBox = new ComboBox();
            optionGroupB = new GroupBox();
            LevelTrack = new TrackBar();
            OpenModeRadio = new RadioButton();
            ColumnModeRadio = new RadioButton();
            groupBox1 = new GroupBox();
            FirstBox = new TextBox();
            SecondBox = new TextBox();
            GridRadio = new RadioButton();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton3 = new RadioButton();
            radioButton4 = new RadioButton();
            radioButton5 = new RadioButton();
            radioButton6 = new RadioButton();
            radioButton7 = new RadioButton();
            radioButton8 = new RadioButton();
            radioButton9 = new RadioButton();
            radioButton10 = new RadioButton();
            radioButton11 = new RadioButton();
            OutlineRadio = new RadioButton();
            SuspendLayout();

            fileMenu.DropDownItems.AddRange(new ToolStripItem[] { openMapItem, saveMapItem, saveAsItem, menuItem1, menuItem2, separator1, menuItem3 });
            editMenu.DropDownItems.AddRange(new ToolStripItem[] { menuItem4, menuItem5, separator2, menuItem6 });
            viewMenu.DropDownItems.AddRange(new ToolStripItem[] { ViewTilesItem, ZoomInItem, ZoomOutItem, RotateLeftItem, RotateRightItem, FlipItem, separator3, menuItem7, menuItem8, separator4, menuItem9, toggleMenuItem });
            toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { menuItem11, menuItem12, menuItem13, menuItem14, HintMenuItem, separator5, menuItem15, menuItem16, separator6, ExportItem, menuItem17 });
            helpMenu.DropDownItems.Add(menuItem18);
            mainMenu.Items.AddRange(new ToolStripItem[] { fileMenu, editMenu, viewMenu, toolsMenu, helpMenu });

            autoSaveTimer.Interval = 100;
            autoSaveTimer.Tick += UpdateStatusLabels;
            autoSaveTimer.Enabled = true;

            PreviewBox.Location = new Point(10, 34);
            PreviewBox.Size = new Size(512, 512);
            PreviewBox.BorderStyle = BorderStyle.FixedSingle;
            PreviewBox.MouseEnter += HandleMouseEnter;
            PreviewBox.MouseLeave += HandleMouseLeave;
            verticalScroll.Location = new Point(522, 34);
            verticalScroll.Size = new Size(17, 512);
            verticalScroll.ValueChanged += HandleVerticalScroll;
            horizontalScroll.Location = new Point(10, 546);
            horizontalScroll.Size = new Size(512, 17);
            horizontalScroll.ValueChanged += HandleHorizontalScroll;

            label1.Text = "Page:";
            label1.Location = new Point(550, 37);
            label1.AutoSize = true;
            fileComboBox.Location = new Point(600, 34);
            fileComboBox.Size = new Size(220, 21);
            fileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            fileComboBox.SelectedIndexChanged += HandlePageSelected;
            tileModeRadio.Text = "Tiles";
            tileModeRadio.Location = new Point(550, 62);
            tileModeRadio.Checked = true;
            tileModeRadio.CheckedChanged += RefreshLayout;
            attributeModeRadio.Text = "Marks";
            attributeModeRadio.Location = new Point(660, 62);
            attributeModeRadio.CheckedChanged += RefreshLayout;

            optionGroupA.Text = "Mark";
            optionGroupA.Location = new Point(550, 90);
            optionGroupA.Size = new Size(270, 52);
            SourceComboBox.Location = new Point(8, 20);
            SourceComboBox.Size = new Size(170, 21);
            SourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            SourceComboBox.SelectionChangeCommitted += OnMarkSourceCommitted;
            button1.Text = "Pick...";
            button1.Location = new Point(186, 19);
            button1.Size = new Size(76, 23);
            button1.Click += OnPickClick;
            optionGroupA.Controls.AddRange(new Control[] { SourceComboBox, button1 });

            optionGroupB.Text = "Tile";
            optionGroupB.Location = new Point(550, 148);
            optionGroupB.Size = new Size(270, 100);
            LevelTrack.Location = new Point(8, 18);
            LevelTrack.Size = new Size(254, 45);
            LevelTrack.Maximum = AppStrings.MapEditorDarknessMaximumLevel;
            LevelTrack.ValueChanged += ApplyLevel;
            ColumnModeRadio.Text = "Layer";
            ColumnModeRadio.Location = new Point(8, 68);
            ColumnModeRadio.Checked = true;
            ColumnModeRadio.Click += EnableTrackOnCheck;
            OpenModeRadio.Text = "Overlay";
            OpenModeRadio.Location = new Point(140, 68);
            OpenModeRadio.Click += EnableTrackOnUncheck;
            optionGroupB.Controls.AddRange(new Control[] { LevelTrack, ColumnModeRadio, OpenModeRadio });

            layerGroup.Text = "Grid";
            layerGroup.Location = new Point(550, 254);
            layerGroup.Size = new Size(270, 52);
            applyButton.Text = "Fill grid";
            applyButton.Location = new Point(8, 19);
            applyButton.Size = new Size(100, 23);
            applyButton.Click += HandleFillGridClick;
            layerGroup.Controls.Add(applyButton);

            groupBox1.Text = "Window position";
            groupBox1.Location = new Point(550, 312);
            groupBox1.Size = new Size(270, 200);
            RadioButton[] layoutRadios = { GridRadio, radioButton1, radioButton2, radioButton3, radioButton4, radioButton5, radioButton6, radioButton7, radioButton8, radioButton9, radioButton10, radioButton11, OutlineRadio };
            EventHandler[] layouts = { ApplyLayoutPreset01, ApplyLayoutPreset02, ApplyLayoutPreset03, ApplyLayoutPreset04, ApplyLayoutPreset05, ApplyLayoutPreset06, ApplyLayoutPreset07, ApplyLayoutPreset08, ApplyLayoutPreset09, ApplyLayoutPreset10, ApplyLayoutPreset11, ApplyLayoutPreset12, ApplyLayoutFromInputs };
            for (int i = 0; i < layoutRadios.Length; i++)
            {
                layoutRadios[i].Text = i < 12 ? (i + 1).ToString() : "Custom";
                layoutRadios[i].Location = new Point(8 + i % 4 * 64, 20 + i / 4 * 26);
                layoutRadios[i].Size = new Size(64, 24);
                layoutRadios[i].Click += layouts[i];
            }
            label3.Text = "X:";
            label3.Location = new Point(8, 150);
            label3.AutoSize = true;
            FirstBox.Location = new Point(30, 147);
            FirstBox.Size = new Size(90, 20);
            FirstBox.Validated += ValidateFirstBox;
            label4.Text = "Y:";
            label4.Location = new Point(136, 150);
            label4.AutoSize = true;
            SecondBox.Location = new Point(158, 147);
            SecondBox.Size = new Size(90, 20);
            SecondBox.Validated += ValidateSecondBox;
            groupBox1.Controls.AddRange(layoutRadios);
            groupBox1.Controls.AddRange(new Control[] { label3, FirstBox, label4, SecondBox });

            label2.Text = "Cell:";
            label2.Location = new Point(10, 572);
            label2.AutoSize = true;
            zoomLabel.Location = new Point(50, 572);
            zoomLabel.Size = new Size(150, 16);
            label5.Text = "Zoom:";
            label5.Location = new Point(210, 572);
            label5.AutoSize = true;
            statusLabel.Location = new Point(260, 572);
            statusLabel.Size = new Size(260, 16);

            ClientSize = new Size(830, 596);
            Controls.AddRange(new Control[] { PreviewBox, verticalScroll, horizontalScroll, label1, fileComboBox, tileModeRadio, attributeModeRadio, optionGroupA, optionGroupB, layerGroup, groupBox1, label2, zoomLabel, label5, statusLabel, mainMenu });
            MainMenuStrip = mainMenu;
            KeyPreview = true;
            KeyDown += HandleKeyDown;
            KeyUp += HandleKeyUp;
            Resize += HandleResize;
            Activated += ShowOptionGroups;
            Deactivate += HideOptionGroups;
            Name = "MainForm";
            Text = "MainForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
