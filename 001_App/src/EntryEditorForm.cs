/*
 * Provides a form for listing, creating, editing and deleting attribute definitions kept in
 * PageCache. The list side picks a definition by name; Edit or New loads a working copy into the
 * editor group box, and SetListEnabled switches between the list controls and the editor. Save
 * validates the fields, adds or updates the stored definition, persists it, asks the main form to
 * reload images and rebinds the list. Reserved definitions listed in TileMath cannot be edited or
 * deleted.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    public sealed class EntryEditorForm : Form
    {
        /// <summary>
        /// Receives status messages from failed saves and is told to reload images after a save or
        /// delete.
        /// </summary>
        private readonly MainForm mainForm;
        /// <summary>
        /// Working copy that holds only the Name and Items of the definition being edited; title,
        /// code, color and flag are read straight from the controls on save.
        /// </summary>
        private AttributeDefinition currentDefinition;
        private IContainer components;
        private DataGridView itemsGrid;
        private TextBox titleTextBox;
        private Label headerLabel;
        private Button cancelButton;
        private Button saveButton;
        private Label titleLabel;
        private Label codeLabel;
        private TextBox codeTextBox;
        private ColorPickEdit colorEdit;
        private Label colorLabel;
        private GroupBox editorGroupBox;
        private ListBox definitionsListBox;
        private Button newButton;
        private Button editButton;
        private Button removeRowsButton;
        private Button deleteButton;
        private CheckBox flagCheckBox;
        private Label itemsLabel;
        private BindingSource definitionsBindingSource;
        private TextBox nameTextBox;
        private Label nameLabel;

        public EntryEditorForm(MainForm mainForm)
        {
            this.InitializeComponent();
            this.mainForm = mainForm;
            this.RefreshDefinitionList();
        }

        private void LoadDefinition(AttributeDefinition definition)
        {
            // The editor works on a copy of the items, so a cancel leaves the stored definition as
            // it was; saving hands the copy's items to the stored definition.
            this.currentDefinition = new AttributeDefinition();
            this.currentDefinition.Name = definition.Name;
            // Each item is rebuilt from Name and IsOptional alone, so other item fields are not
            // carried into the copy.
            this.currentDefinition.Items = definition.Items.Select(item => new ItemRecord { Name = item.Name, IsOptional = item.IsOptional }).ToList();
            // A definition with no color shows a fallback built from three values read from
            // embedded data, each cast to a byte.
            ColorRgb color = definition.Color ?? new ColorRgb(
                (byte)EmbeddedDataReader.ReadInt32(788),
                (byte)EmbeddedDataReader.ReadInt32(792),
                (byte)EmbeddedDataReader.ReadInt32(796));
            this.nameTextBox.Text = definition.Name;
            this.titleTextBox.Text = definition.Title;
            this.codeTextBox.Text = definition.Code;
            this.flagCheckBox.Checked = definition.Flag;
            this.colorEdit.Color = Color.FromArgb(color.R, color.G, color.B);
            // A fresh BindingSource over the copied Items means grid edits and row removals change
            // only the copy.
            BindingSource itemsSource = new BindingSource();
            itemsSource.DataSource = this.currentDefinition.Items;
            this.itemsGrid.DataSource = itemsSource;
        }

        private void OnNewClick(object sender, EventArgs e)
        {
            // A blank definition gives an empty copy, so Save later finds no stored definition
            // with its Name and adds a new one.
            this.LoadDefinition(new AttributeDefinition());
            this.SetListEnabled(EmbeddedDataReader.ReadInt32(800) != 0);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this.SetListEnabled(EmbeddedDataReader.ReadInt32(804) != 0);
        }

        /// <summary>
        /// The list and its three buttons are enabled or disabled together.
        /// </summary>
        private void SetListEnabled(bool listEnabled)
        {
            this.definitionsListBox.Enabled = listEnabled;
            this.newButton.Enabled = listEnabled;
            this.editButton.Enabled = listEnabled;
            this.deleteButton.Enabled = listEnabled;
            // The editor's visibility is true only when the flag, as 0 or 1, equals a value read
            // from embedded data.
            this.editorGroupBox.Visible = (listEnabled ? 1 : 0) == EmbeddedDataReader.ReadInt32(808);
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            string title = this.titleTextBox.Text;
            string code = this.codeTextBox.Text;
            // Checks run in order and the first failure shows a red status and returns, so nothing
            // is stored or saved.
            if (string.IsNullOrEmpty(title))
            {
                this.mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(1155), Color.Red);
                return;
            }
            if (string.IsNullOrEmpty(code))
            {
                this.mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(1224), Color.Red);
                return;
            }
            if (code.Length > EmbeddedDataReader.ReadInt32(812))
            {
                this.mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(1297), Color.Red);
                return;
            }
            // An empty item list skips both item checks and is accepted.
            if (this.currentDefinition.Items.Any())
            {
                if (this.currentDefinition.Items.Any(record => string.IsNullOrEmpty(record.Name)))
                {
                    this.mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(1422), Color.Red);
                    return;
                }
                // Each item is counted against every item, so n items cost n times n comparisons;
                // three items make nine.
                if (this.currentDefinition.Items.Any(record =>
                    this.currentDefinition.Items.Count(other => other.Name == record.Name) > EmbeddedDataReader.ReadInt32(1384)))
                {
                    this.mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(1501), Color.Red);
                    return;
                }
            }

            Color selected = this.colorEdit.Color;
            ColorRgb rgb = new ColorRgb(selected.R, selected.G, selected.B);
            // All returns true on an empty collection, so the first definition ever saved always
            // takes the add branch.
            if (PageCache.AttributeDefinitions.All(definition => definition.Name != this.currentDefinition.Name))
            {
                AttributeDefinition added = new AttributeDefinition();
                added.Title = title;
                added.Code = code;
                added.Color = rgb;
                added.Flag = this.flagCheckBox.Checked;
                added.Items = this.currentDefinition.Items;
                PageCache.AttributeDefinitions.Add(added);
            }
            else
            {
                AttributeDefinition existing = PageCache.FindAttributeByName(this.currentDefinition.Name);
                // If the lookup finds nothing, no definition changes, yet the save and refresh
                // below still run.
                if (existing != null)
                {
                    existing.Title = title;
                    existing.Code = code;
                    existing.Color = rgb;
                    existing.Flag = this.flagCheckBox.Checked;
                    existing.Items = this.currentDefinition.Items;
                }
            }
            // Saving comes before the refresh, which calls PageCache.LoadAttributeDefinitions
            // before rebinding the list.
            PageCache.SaveAttributeDefinitions();
            this.mainForm.LoadImages();
            this.RefreshDefinitionList();
            this.SetListEnabled(EmbeddedDataReader.ReadInt32(816) != 0);
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            if (this.definitionsListBox.SelectedIndex > EmbeddedDataReader.ReadInt32(820))
            {
                // SelectedValue is cast to string and used as the lookup name, so the list's
                // ValueMember must give string values.
                AttributeDefinition definition = PageCache.FindAttributeByName((string)this.definitionsListBox.SelectedValue);
                if (definition != null && !TileMath.ReservedDefinitions.Contains(definition))
                {
                    this.LoadDefinition(definition);
                    this.SetListEnabled(EmbeddedDataReader.ReadInt32(824) != 0);
                }
            }
        }

        private void RefreshDefinitionList()
        {
            PageCache.LoadAttributeDefinitions();
            // ToList binds the list box to a separate list object built from PageCache's
            // collection.
            this.definitionsListBox.DataSource = PageCache.AttributeDefinitions.ToList();
        }

        private void OnRemoveRowsClick(object sender, EventArgs e)
        {
            if (this.itemsGrid.SelectedRows.Count > EmbeddedDataReader.ReadInt32(828))
            {
                // The grid is bound to the copied Items, so removing rows here changes only the
                // copy until Save.
                foreach (DataGridViewRow row in this.itemsGrid.SelectedRows)
                {
                    // The placeholder row for new entries is skipped, since it has no item behind
                    // it.
                    if (!row.IsNewRow)
                    {
                        this.itemsGrid.Rows.RemoveAt(row.Index);
                    }
                }
            }
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (this.definitionsListBox.SelectedIndex > EmbeddedDataReader.ReadInt32(832))
            {
                AttributeDefinition definition = PageCache.FindAttributeByName((string)this.definitionsListBox.SelectedValue);
                // Uses the same reserved-definition guard as editing; after deleting, the list is
                // rebound and the main form reloads images.
                if (definition != null && !TileMath.ReservedDefinitions.Contains(definition))
                {
                    PageCache.DeleteAttributeDefinition(definition);
                    this.RefreshDefinitionList();
                    this.mainForm.LoadImages();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control with sizes, positions, names and texts read from
        /// embedded data, wires the button handlers, and binds the definition list to a
        /// BindingSource typed as AttributeDefinition; layout stays suspended until all controls
        /// are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EntryEditorForm));
            this.itemsGrid = new DataGridView();
            this.titleTextBox = new TextBox();
            this.headerLabel = new Label();
            this.cancelButton = new Button();
            this.saveButton = new Button();
            this.titleLabel = new Label();
            this.codeLabel = new Label();
            this.codeTextBox = new TextBox();
            this.colorEdit = new ColorPickEdit();
            this.colorLabel = new Label();
            this.editorGroupBox = new GroupBox();
            this.flagCheckBox = new CheckBox();
            this.itemsLabel = new Label();
            this.removeRowsButton = new Button();
            this.definitionsListBox = new ListBox();
            this.definitionsBindingSource = new BindingSource(this.components);
            this.newButton = new Button();
            this.editButton = new Button();
            this.deleteButton = new Button();
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            ((ISupportInitialize)this.itemsGrid).BeginInit();
            ((ISupportInitialize)this.colorEdit.Properties).BeginInit();
            this.editorGroupBox.SuspendLayout();
            ((ISupportInitialize)this.definitionsBindingSource).BeginInit();
            this.SuspendLayout();
            this.itemsGrid.AllowUserToAddRows = EmbeddedDataReader.ReadInt32(836) != 0;
            this.itemsGrid.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt32(840) != 0;
            this.itemsGrid.BackgroundColor = SystemColors.Control;
            this.itemsGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)EmbeddedDataReader.ReadInt32(844);
            this.itemsGrid.Location = new Point(EmbeddedDataReader.ReadInt32(848), EmbeddedDataReader.ReadInt32(852));
            this.itemsGrid.Name = EmbeddedStringReader.ReadPrefixedString(1588);
            this.itemsGrid.Size = new Size(EmbeddedDataReader.ReadInt32(856), EmbeddedDataReader.ReadInt32(860));
            this.itemsGrid.TabIndex = EmbeddedDataReader.ReadInt32(864);
            this.titleTextBox.Location = new Point(EmbeddedDataReader.ReadInt32(868), EmbeddedDataReader.ReadInt32(872));
            this.titleTextBox.Name = EmbeddedStringReader.ReadPrefixedString(1639);
            this.titleTextBox.Size = new Size(EmbeddedDataReader.ReadInt32(876), EmbeddedDataReader.ReadInt32(880));
            this.titleTextBox.TabIndex = EmbeddedDataReader.ReadInt32(884);
            this.headerLabel.AutoSize = EmbeddedDataReader.ReadInt32(888) != 0;
            this.headerLabel.Location = new Point(EmbeddedDataReader.ReadInt32(892), EmbeddedDataReader.ReadInt32(896));
            this.headerLabel.Name = EmbeddedStringReader.ReadPrefixedString(865);
            this.headerLabel.Size = new Size(EmbeddedDataReader.ReadInt32(900), EmbeddedDataReader.ReadInt32(904));
            this.headerLabel.TabIndex = EmbeddedDataReader.ReadInt32(908);
            this.headerLabel.Text = EmbeddedStringReader.ReadPrefixedString(1680);
            this.cancelButton.Location = new Point(EmbeddedDataReader.ReadInt32(912), EmbeddedDataReader.ReadInt32(916));
            this.cancelButton.Name = EmbeddedStringReader.ReadPrefixedString(664);
            this.cancelButton.Size = new Size(EmbeddedDataReader.ReadInt32(920), EmbeddedDataReader.ReadInt32(924));
            this.cancelButton.TabIndex = EmbeddedDataReader.ReadInt32(928);
            this.cancelButton.Text = EmbeddedStringReader.ReadPrefixedString(689);
            this.cancelButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(932) != 0;
            this.cancelButton.Click += new EventHandler(this.OnCancelClick);
            this.saveButton.Location = new Point(EmbeddedDataReader.ReadInt32(936), EmbeddedDataReader.ReadInt32(940));
            this.saveButton.Name = EmbeddedStringReader.ReadPrefixedString(702);
            this.saveButton.Size = new Size(EmbeddedDataReader.ReadInt32(944), EmbeddedDataReader.ReadInt32(948));
            this.saveButton.TabIndex = EmbeddedDataReader.ReadInt32(952);
            this.saveButton.Text = EmbeddedStringReader.ReadPrefixedString(723);
            this.saveButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(956) != 0;
            this.saveButton.Click += new EventHandler(this.OnSaveClick);
            this.titleLabel.AutoSize = EmbeddedDataReader.ReadInt32(960) != 0;
            this.titleLabel.Location = new Point(EmbeddedDataReader.ReadInt32(964), EmbeddedDataReader.ReadInt32(968));
            this.titleLabel.Name = EmbeddedStringReader.ReadPrefixedString(841);
            this.titleLabel.Size = new Size(EmbeddedDataReader.ReadInt32(972), EmbeddedDataReader.ReadInt32(976));
            this.titleLabel.TabIndex = EmbeddedDataReader.ReadInt32(980);
            this.titleLabel.Text = EmbeddedStringReader.ReadPrefixedString(1709);
            this.codeLabel.AutoSize = EmbeddedDataReader.ReadInt32(984) != 0;
            this.codeLabel.Location = new Point(EmbeddedDataReader.ReadInt32(988), EmbeddedDataReader.ReadInt32(992));
            this.codeLabel.Name = EmbeddedStringReader.ReadPrefixedString(809);
            this.codeLabel.Size = new Size(EmbeddedDataReader.ReadInt32(996), EmbeddedDataReader.ReadInt32(1000));
            this.codeLabel.TabIndex = EmbeddedDataReader.ReadInt32(1004);
            this.codeLabel.Text = EmbeddedStringReader.ReadPrefixedString(1738);
            this.codeTextBox.Location = new Point(EmbeddedDataReader.ReadInt32(1008), EmbeddedDataReader.ReadInt32(1012));
            this.codeTextBox.Name = EmbeddedStringReader.ReadPrefixedString(1771);
            this.codeTextBox.Size = new Size(EmbeddedDataReader.ReadInt32(1016), EmbeddedDataReader.ReadInt32(1020));
            this.codeTextBox.TabIndex = EmbeddedDataReader.ReadInt32(1024);
            this.colorEdit.EditValue = Color.Empty;
            this.colorEdit.Location = new Point(EmbeddedDataReader.ReadInt32(1028), EmbeddedDataReader.ReadInt32(1032));
            this.colorEdit.Name = EmbeddedStringReader.ReadPrefixedString(1816);
            this.colorEdit.Properties.AutomaticColor = Color.Black;
            this.colorEdit.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton((ButtonPredefines)EmbeddedDataReader.ReadInt32(1044))
            });
            this.colorEdit.Size = new Size(EmbeddedDataReader.ReadInt32(1048), EmbeddedDataReader.ReadInt32(1052));
            this.colorEdit.TabIndex = EmbeddedDataReader.ReadInt32(1056);
            this.colorLabel.AutoSize = EmbeddedDataReader.ReadInt32(1060) != 0;
            this.colorLabel.Location = new Point(EmbeddedDataReader.ReadInt32(1064), EmbeddedDataReader.ReadInt32(1068));
            this.colorLabel.Name = EmbeddedStringReader.ReadPrefixedString(1041);
            this.colorLabel.Size = new Size(EmbeddedDataReader.ReadInt32(1072), EmbeddedDataReader.ReadInt32(1076));
            this.colorLabel.TabIndex = EmbeddedDataReader.ReadInt32(1080);
            this.colorLabel.Text = EmbeddedStringReader.ReadPrefixedString(1883);
            this.editorGroupBox.Controls.Add(this.nameTextBox);
            this.editorGroupBox.Controls.Add(this.nameLabel);
            this.editorGroupBox.Controls.Add(this.flagCheckBox);
            this.editorGroupBox.Controls.Add(this.itemsLabel);
            this.editorGroupBox.Controls.Add(this.removeRowsButton);
            this.editorGroupBox.Controls.Add(this.headerLabel);
            this.editorGroupBox.Controls.Add(this.colorLabel);
            this.editorGroupBox.Controls.Add(this.itemsGrid);
            this.editorGroupBox.Controls.Add(this.colorEdit);
            this.editorGroupBox.Controls.Add(this.titleTextBox);
            this.editorGroupBox.Controls.Add(this.codeLabel);
            this.editorGroupBox.Controls.Add(this.cancelButton);
            this.editorGroupBox.Controls.Add(this.codeTextBox);
            this.editorGroupBox.Controls.Add(this.saveButton);
            this.editorGroupBox.Controls.Add(this.titleLabel);
            this.editorGroupBox.Location = new Point(EmbeddedDataReader.ReadInt32(1084), EmbeddedDataReader.ReadInt32(1088));
            this.editorGroupBox.Name = EmbeddedStringReader.ReadPrefixedString(1928);
            this.editorGroupBox.Size = new Size(EmbeddedDataReader.ReadInt32(1092), EmbeddedDataReader.ReadInt32(1096));
            this.editorGroupBox.TabIndex = EmbeddedDataReader.ReadInt32(1100);
            this.editorGroupBox.TabStop = EmbeddedDataReader.ReadInt32(1104) != 0;
            this.editorGroupBox.Text = EmbeddedStringReader.ReadPrefixedString(1975);
            this.editorGroupBox.Visible = EmbeddedDataReader.ReadInt32(1108) != 0;
            this.flagCheckBox.AutoSize = EmbeddedDataReader.ReadInt32(1112) != 0;
            this.flagCheckBox.Location = new Point(EmbeddedDataReader.ReadInt32(1116), EmbeddedDataReader.ReadInt32(1120));
            this.flagCheckBox.Name = EmbeddedStringReader.ReadPrefixedString(1994);
            this.flagCheckBox.Size = new Size(EmbeddedDataReader.ReadInt32(1124), EmbeddedDataReader.ReadInt32(1128));
            this.flagCheckBox.TabIndex = EmbeddedDataReader.ReadInt32(1132);
            this.flagCheckBox.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(1136) != 0;
            this.itemsLabel.AutoSize = EmbeddedDataReader.ReadInt32(1140) != 0;
            this.itemsLabel.Location = new Point(EmbeddedDataReader.ReadInt32(1144), EmbeddedDataReader.ReadInt32(1148));
            this.itemsLabel.Name = EmbeddedStringReader.ReadPrefixedString(1098);
            this.itemsLabel.Size = new Size(EmbeddedDataReader.ReadInt32(1152), EmbeddedDataReader.ReadInt32(1156));
            this.itemsLabel.TabIndex = EmbeddedDataReader.ReadInt32(1160);
            this.itemsLabel.Text = EmbeddedStringReader.ReadPrefixedString(2025);
            this.removeRowsButton.Location = new Point(EmbeddedDataReader.ReadInt32(1164), EmbeddedDataReader.ReadInt32(1168));
            this.removeRowsButton.Name = EmbeddedStringReader.ReadPrefixedString(2042);
            this.removeRowsButton.Size = new Size(EmbeddedDataReader.ReadInt32(1172), EmbeddedDataReader.ReadInt32(1176));
            this.removeRowsButton.TabIndex = EmbeddedDataReader.ReadInt32(1180);
            this.removeRowsButton.Text = EmbeddedStringReader.ReadPrefixedString(2081);
            this.removeRowsButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(1184) != 0;
            this.removeRowsButton.Click += new EventHandler(this.OnRemoveRowsClick);
            this.definitionsListBox.DataSource = this.definitionsBindingSource;
            this.definitionsListBox.DisplayMember = EmbeddedStringReader.ReadPrefixedString(579);
            this.definitionsListBox.FormattingEnabled = EmbeddedDataReader.ReadInt32(1188) != 0;
            this.definitionsListBox.Location = new Point(EmbeddedDataReader.ReadInt32(1192), EmbeddedDataReader.ReadInt32(1196));
            this.definitionsListBox.Name = EmbeddedStringReader.ReadPrefixedString(2102);
            this.definitionsListBox.Size = new Size(EmbeddedDataReader.ReadInt32(1200), EmbeddedDataReader.ReadInt32(1204));
            this.definitionsListBox.TabIndex = EmbeddedDataReader.ReadInt32(1208);
            this.definitionsListBox.ValueMember = EmbeddedStringReader.ReadPrefixedString(613);
            this.definitionsBindingSource.DataSource = typeof(AttributeDefinition);
            this.newButton.Location = new Point(EmbeddedDataReader.ReadInt32(1212), EmbeddedDataReader.ReadInt32(1216));
            this.newButton.Name = EmbeddedStringReader.ReadPrefixedString(2137);
            this.newButton.Size = new Size(EmbeddedDataReader.ReadInt32(1220), EmbeddedDataReader.ReadInt32(1224));
            this.newButton.TabIndex = EmbeddedDataReader.ReadInt32(1228);
            this.newButton.Text = EmbeddedStringReader.ReadPrefixedString(905);
            this.newButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(1232) != 0;
            this.newButton.Click += new EventHandler(this.OnNewClick);
            this.editButton.Location = new Point(EmbeddedDataReader.ReadInt32(1236), EmbeddedDataReader.ReadInt32(1240));
            this.editButton.Name = EmbeddedStringReader.ReadPrefixedString(2174);
            this.editButton.Size = new Size(EmbeddedDataReader.ReadInt32(1244), EmbeddedDataReader.ReadInt32(1248));
            this.editButton.TabIndex = EmbeddedDataReader.ReadInt32(1252);
            this.editButton.Text = EmbeddedStringReader.ReadPrefixedString(949);
            this.editButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(1256) != 0;
            this.editButton.Click += new EventHandler(this.OnEditClick);
            this.deleteButton.Location = new Point(EmbeddedDataReader.ReadInt32(1260), EmbeddedDataReader.ReadInt32(1264));
            this.deleteButton.Name = EmbeddedStringReader.ReadPrefixedString(2213);
            this.deleteButton.Size = new Size(EmbeddedDataReader.ReadInt32(1268), EmbeddedDataReader.ReadInt32(1272));
            this.deleteButton.TabIndex = EmbeddedDataReader.ReadInt32(1276);
            this.deleteButton.Text = EmbeddedStringReader.ReadPrefixedString(991);
            this.deleteButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(1280) != 0;
            this.deleteButton.Click += new EventHandler(this.OnDeleteClick);
            this.nameLabel.AutoSize = EmbeddedDataReader.ReadInt32(1284) != 0;
            this.nameLabel.Location = new Point(EmbeddedDataReader.ReadInt32(1288), EmbeddedDataReader.ReadInt32(1292));
            this.nameLabel.Name = EmbeddedStringReader.ReadPrefixedString(2256);
            this.nameLabel.Size = new Size(EmbeddedDataReader.ReadInt32(1296), EmbeddedDataReader.ReadInt32(1300));
            this.nameLabel.TabIndex = EmbeddedDataReader.ReadInt32(1304);
            this.nameLabel.Text = EmbeddedStringReader.ReadPrefixedString(613);
            this.nameTextBox.BackColor = SystemColors.Control;
            this.nameTextBox.BorderStyle = (BorderStyle)EmbeddedDataReader.ReadInt32(1308);
            this.nameTextBox.Location = new Point(EmbeddedDataReader.ReadInt32(1312), EmbeddedDataReader.ReadInt32(1316));
            this.nameTextBox.Name = EmbeddedStringReader.ReadPrefixedString(1079);
            this.nameTextBox.ReadOnly = EmbeddedDataReader.ReadInt32(1320) != 0;
            this.nameTextBox.Size = new Size(EmbeddedDataReader.ReadInt32(1324), EmbeddedDataReader.ReadInt32(1328));
            this.nameTextBox.TabIndex = EmbeddedDataReader.ReadInt32(1332);
            this.AutoScaleDimensions = new SizeF(EmbeddedDataReader.ReadSingle(1336), EmbeddedDataReader.ReadSingle(1340));
            this.AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.ReadInt32(1344);
            this.ClientSize = new Size(EmbeddedDataReader.ReadInt32(1348), EmbeddedDataReader.ReadInt32(1352));
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.newButton);
            this.Controls.Add(this.definitionsListBox);
            this.Controls.Add(this.editorGroupBox);
            this.FormBorderStyle = (FormBorderStyle)EmbeddedDataReader.ReadInt32(1356);
            this.Icon = (Icon)resources.GetObject(EmbeddedStringReader.ReadPrefixedString(438));
            this.MaximizeBox = EmbeddedDataReader.ReadInt32(1360) != 0;
            this.MinimizeBox = EmbeddedDataReader.ReadInt32(1364) != 0;
            this.Name = EmbeddedStringReader.ReadPrefixedString(2269);
            this.ShowInTaskbar = EmbeddedDataReader.ReadInt32(1368) != 0;
            this.StartPosition = (FormStartPosition)EmbeddedDataReader.ReadInt32(1372);
            this.Text = EmbeddedStringReader.ReadPrefixedString(2300);
            ((ISupportInitialize)this.itemsGrid).EndInit();
            ((ISupportInitialize)this.colorEdit.Properties).EndInit();
            this.editorGroupBox.ResumeLayout(EmbeddedDataReader.ReadInt32(1376) != 0);
            this.editorGroupBox.PerformLayout();
            ((ISupportInitialize)this.definitionsBindingSource).EndInit();
            this.ResumeLayout(EmbeddedDataReader.ReadInt32(1380) != 0);
        }
    }
}
