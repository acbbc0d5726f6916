/*
 * Lets the user browse, add, edit, delete and save area definitions held in PageCache. The areas
 * are listed in a list box, and one at a time is edited in a group box. The constructor builds the
 * controls and then loads the list, and every change to PageCache is followed by a reload so the
 * list box shows a fresh copy. SetListEnabled switches the list and its buttons together, while
 * the group box's state is tied to the same flag through a stored value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public sealed class PageEditorForm : Form
    {
        /// <summary>
        /// Used only to report a blank title in the status area.
        /// </summary>
        private readonly MainForm mainForm;
        private IContainer components;
        private ListBox listBoxAreas;
        private GroupBox groupBoxArea;
        private Label labelVisible;
        private Label labelNotes;
        private Label labelTitle;
        private Button buttonCancel;
        private Button buttonSave;
        private TextBox textBoxNotes;
        private TextBox textBoxTitle;
        private CheckBox checkBoxVisible;
        private Button buttonAdd;
        private Button buttonEdit;
        private Button buttonDelete;
        /// <summary>
        /// Bound to the list box in InitializeComponent, but LoadAreas later replaces the list
        /// box's DataSource, so the list no longer shows this source.
        /// </summary>
        private BindingSource areasBindingSource;
        private TextBox textBoxDescription;
        private Label labelDescription;
        private TextBox textBoxName;
        private Label labelName;

        public PageEditorForm(MainForm mainForm)
        {
            InitializeComponent();

            this.mainForm = mainForm;

            // Must follow InitializeComponent, because it sets the DataSource of the list box that
            // call creates.
            LoadAreas();
        }

        private void LoadAreas()
        {
            PageCache.LoadAreas();
            // ToList binds a snapshot, so areas added to or removed from PageCache.Areas appear
            // only after the next LoadAreas call.
            listBoxAreas.DataSource = PageCache.Areas.ToList();
        }

        private void SetListEnabled(bool value)
        {
            listBoxAreas.Enabled = value;
            buttonAdd.Enabled = value;
            buttonEdit.Enabled = value;
            buttonDelete.Enabled = value;
            // The group box is enabled when the flag, taken as 0 or 1, equals the stored integer,
            // not simply when the flag is true.
            groupBoxArea.Enabled = (value ? 1 : 0) == EmbeddedDataReader.ReadInt32(304);
        }

        private void UpdateInputs(AreaDefinition area)
        {
            textBoxName.Text = area.Name;
            textBoxTitle.Text = area.Title;
            textBoxDescription.Text = area.Description;
            textBoxNotes.Text = area.Notes;
            checkBoxVisible.Checked = area.IsVisible;
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            UpdateInputs(new AreaDefinition());

            SetListEnabled(EmbeddedDataReader.ReadInt32(308) != 0);
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            // SelectedValue is read only when the item count passes the stored bound. It is cast
            // to string and looked up by name, and nothing happens if no area matches.
            if (listBoxAreas.Items.Count > EmbeddedDataReader.ReadInt32(312))
            {
                AreaDefinition area = PageCache.FindAreaByName((string)listBoxAreas.SelectedValue);
                if (area != null)
                {
                    UpdateInputs(area);
                    SetListEnabled(EmbeddedDataReader.ReadInt32(316) != 0);
                }
            }
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            if (listBoxAreas.Items.Count > EmbeddedDataReader.ReadInt32(320))
            {
                AreaDefinition area = PageCache.FindAreaByName((string)listBoxAreas.SelectedValue);
                if (area != null)
                {
                    // The reload afterwards removes the deleted area from the bound snapshot.
                    PageCache.DeleteAreaDefinition(area);
                    LoadAreas();
                }
            }
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            string title = textBoxTitle.Text;
            // A blank title stops the save with a red status message, and nothing is written.
            if (string.IsNullOrWhiteSpace(title))
            {
                mainForm.SetStatus(EmbeddedStringReader.ReadPrefixedString(520), Color.Red);
                return;
            }

            // A name that matches no cached area adds a new entry. Otherwise the existing area
            // with that name is updated in place.
            if (PageCache.Areas.All(x => x.Name != textBoxName.Text))
            {
                AreaDefinition area = new AreaDefinition();
                area.Title = title;
                area.Description = textBoxDescription.Text;
                area.IsVisible = checkBoxVisible.Checked;
                area.Notes = textBoxNotes.Text ?? string.Empty;

                PageCache.Areas.Add(area);
            }
            else
            {
                AreaDefinition area = PageCache.FindAreaByName(textBoxName.Text);
                if (area != null)
                {
                    area.Title = title;
                    area.Description = textBoxDescription.Text;
                    area.IsVisible = checkBoxVisible.Checked;
                    area.Notes = textBoxNotes.Text ?? string.Empty;
                }
            }

            // The areas are persisted before the reload, so the list reflects the added or changed
            // area.
            PageCache.SaveAreas();
            LoadAreas();
            SetListEnabled(EmbeddedDataReader.ReadInt32(324) != 0);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the input text as it is, and the next Add or Edit overwrites it.
            SetListEnabled(EmbeddedDataReader.ReadInt32(328) != 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control before configuring any of them. Positions, sizes, texts and flags
        /// are read from stored values, and layout stays suspended until the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageEditorForm));
            listBoxAreas = new ListBox();
            groupBoxArea = new GroupBox();
            buttonCancel = new Button();
            buttonSave = new Button();
            textBoxNotes = new TextBox();
            textBoxTitle = new TextBox();
            checkBoxVisible = new CheckBox();
            labelVisible = new Label();
            labelNotes = new Label();
            labelTitle = new Label();
            buttonAdd = new Button();
            buttonEdit = new Button();
            buttonDelete = new Button();
            areasBindingSource = new BindingSource(components);
            textBoxDescription = new TextBox();
            labelDescription = new Label();
            textBoxName = new TextBox();
            labelName = new Label();
            groupBoxArea.SuspendLayout();
            ((ISupportInitialize)areasBindingSource).BeginInit();
            SuspendLayout();

            listBoxAreas.DataSource = areasBindingSource;
            listBoxAreas.DisplayMember = EmbeddedStringReader.ReadPrefixedString(579);
            listBoxAreas.FormattingEnabled = EmbeddedDataReader.ReadInt32(332) != 0;
            listBoxAreas.Location = new Point(EmbeddedDataReader.ReadInt32(336), EmbeddedDataReader.ReadInt32(340));
            listBoxAreas.Name = EmbeddedStringReader.ReadPrefixedString(588);
            listBoxAreas.Size = new Size(EmbeddedDataReader.ReadInt32(344), EmbeddedDataReader.ReadInt32(348));
            listBoxAreas.TabIndex = EmbeddedDataReader.ReadInt32(352);
            listBoxAreas.ValueMember = EmbeddedStringReader.ReadPrefixedString(613);

            groupBoxArea.Controls.Add(textBoxName);
            groupBoxArea.Controls.Add(labelName);
            groupBoxArea.Controls.Add(textBoxDescription);
            groupBoxArea.Controls.Add(labelDescription);
            groupBoxArea.Controls.Add(buttonCancel);
            groupBoxArea.Controls.Add(buttonSave);
            groupBoxArea.Controls.Add(textBoxNotes);
            groupBoxArea.Controls.Add(textBoxTitle);
            groupBoxArea.Controls.Add(checkBoxVisible);
            groupBoxArea.Controls.Add(labelVisible);
            groupBoxArea.Controls.Add(labelNotes);
            groupBoxArea.Controls.Add(labelTitle);
            groupBoxArea.Location = new Point(EmbeddedDataReader.ReadInt32(356), EmbeddedDataReader.ReadInt32(360));
            groupBoxArea.Name = EmbeddedStringReader.ReadPrefixedString(618);
            groupBoxArea.Size = new Size(EmbeddedDataReader.ReadInt32(364), EmbeddedDataReader.ReadInt32(368));
            groupBoxArea.TabIndex = EmbeddedDataReader.ReadInt32(372);
            groupBoxArea.TabStop = EmbeddedDataReader.ReadInt32(376) != 0;
            groupBoxArea.Text = EmbeddedStringReader.ReadPrefixedString(655);
            groupBoxArea.Enabled = EmbeddedDataReader.ReadInt32(380) != 0;

            buttonCancel.Location = new Point(EmbeddedDataReader.ReadInt32(384), EmbeddedDataReader.ReadInt32(388));
            buttonCancel.Name = EmbeddedStringReader.ReadPrefixedString(664);
            buttonCancel.Size = new Size(EmbeddedDataReader.ReadInt32(392), EmbeddedDataReader.ReadInt32(396));
            buttonCancel.TabIndex = EmbeddedDataReader.ReadInt32(400);
            buttonCancel.Text = EmbeddedStringReader.ReadPrefixedString(689);
            buttonCancel.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(404) != 0;
            buttonCancel.Click += new EventHandler(ButtonCancel_Click);

            buttonSave.Location = new Point(EmbeddedDataReader.ReadInt32(408), EmbeddedDataReader.ReadInt32(412));
            buttonSave.Name = EmbeddedStringReader.ReadPrefixedString(702);
            buttonSave.Size = new Size(EmbeddedDataReader.ReadInt32(416), EmbeddedDataReader.ReadInt32(420));
            buttonSave.TabIndex = EmbeddedDataReader.ReadInt32(424);
            buttonSave.Text = EmbeddedStringReader.ReadPrefixedString(723);
            buttonSave.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(428) != 0;
            buttonSave.Click += new EventHandler(ButtonSave_Click);

            textBoxNotes.Location = new Point(EmbeddedDataReader.ReadInt32(432), EmbeddedDataReader.ReadInt32(436));
            textBoxNotes.Name = EmbeddedStringReader.ReadPrefixedString(732);
            textBoxNotes.Size = new Size(EmbeddedDataReader.ReadInt32(440), EmbeddedDataReader.ReadInt32(444));
            textBoxNotes.TabIndex = EmbeddedDataReader.ReadInt32(448);

            textBoxTitle.Location = new Point(EmbeddedDataReader.ReadInt32(452), EmbeddedDataReader.ReadInt32(456));
            textBoxTitle.Name = EmbeddedStringReader.ReadPrefixedString(757);
            textBoxTitle.Size = new Size(EmbeddedDataReader.ReadInt32(460), EmbeddedDataReader.ReadInt32(464));
            textBoxTitle.TabIndex = EmbeddedDataReader.ReadInt32(468);

            checkBoxVisible.AutoSize = EmbeddedDataReader.ReadInt32(472) != 0;
            checkBoxVisible.Location = new Point(EmbeddedDataReader.ReadInt32(476), EmbeddedDataReader.ReadInt32(480));
            checkBoxVisible.Name = EmbeddedStringReader.ReadPrefixedString(780);
            checkBoxVisible.Size = new Size(EmbeddedDataReader.ReadInt32(484), EmbeddedDataReader.ReadInt32(488));
            checkBoxVisible.TabIndex = EmbeddedDataReader.ReadInt32(492);
            checkBoxVisible.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(496) != 0;

            labelVisible.AutoSize = EmbeddedDataReader.ReadInt32(500) != 0;
            labelVisible.Location = new Point(EmbeddedDataReader.ReadInt32(504), EmbeddedDataReader.ReadInt32(508));
            labelVisible.Name = EmbeddedStringReader.ReadPrefixedString(809);
            labelVisible.Size = new Size(EmbeddedDataReader.ReadInt32(512), EmbeddedDataReader.ReadInt32(516));
            labelVisible.TabIndex = EmbeddedDataReader.ReadInt32(520);
            labelVisible.Text = EmbeddedStringReader.ReadPrefixedString(822);

            labelNotes.AutoSize = EmbeddedDataReader.ReadInt32(524) != 0;
            labelNotes.Location = new Point(EmbeddedDataReader.ReadInt32(528), EmbeddedDataReader.ReadInt32(532));
            labelNotes.Name = EmbeddedStringReader.ReadPrefixedString(841);
            labelNotes.Size = new Size(EmbeddedDataReader.ReadInt32(536), EmbeddedDataReader.ReadInt32(540));
            labelNotes.TabIndex = EmbeddedDataReader.ReadInt32(544);
            labelNotes.Text = EmbeddedStringReader.ReadPrefixedString(854);

            labelTitle.AutoSize = EmbeddedDataReader.ReadInt32(548) != 0;
            labelTitle.Location = new Point(EmbeddedDataReader.ReadInt32(552), EmbeddedDataReader.ReadInt32(556));
            labelTitle.Name = EmbeddedStringReader.ReadPrefixedString(865);
            labelTitle.Size = new Size(EmbeddedDataReader.ReadInt32(560), EmbeddedDataReader.ReadInt32(564));
            labelTitle.TabIndex = EmbeddedDataReader.ReadInt32(568);
            labelTitle.Text = EmbeddedStringReader.ReadPrefixedString(579);

            buttonAdd.Location = new Point(EmbeddedDataReader.ReadInt32(572), EmbeddedDataReader.ReadInt32(576));
            buttonAdd.Name = EmbeddedStringReader.ReadPrefixedString(878);
            buttonAdd.Size = new Size(EmbeddedDataReader.ReadInt32(580), EmbeddedDataReader.ReadInt32(584));
            buttonAdd.TabIndex = EmbeddedDataReader.ReadInt32(588);
            buttonAdd.Text = EmbeddedStringReader.ReadPrefixedString(905);
            buttonAdd.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(592) != 0;
            buttonAdd.Click += new EventHandler(ButtonAdd_Click);

            buttonEdit.Location = new Point(EmbeddedDataReader.ReadInt32(596), EmbeddedDataReader.ReadInt32(600));
            buttonEdit.Name = EmbeddedStringReader.ReadPrefixedString(920);
            buttonEdit.Size = new Size(EmbeddedDataReader.ReadInt32(604), EmbeddedDataReader.ReadInt32(608));
            buttonEdit.TabIndex = EmbeddedDataReader.ReadInt32(612);
            buttonEdit.Text = EmbeddedStringReader.ReadPrefixedString(949);
            buttonEdit.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(616) != 0;
            buttonEdit.Click += new EventHandler(ButtonEdit_Click);

            buttonDelete.Location = new Point(EmbeddedDataReader.ReadInt32(620), EmbeddedDataReader.ReadInt32(624));
            buttonDelete.Name = EmbeddedStringReader.ReadPrefixedString(958);
            buttonDelete.Size = new Size(EmbeddedDataReader.ReadInt32(628), EmbeddedDataReader.ReadInt32(632));
            buttonDelete.TabIndex = EmbeddedDataReader.ReadInt32(636);
            buttonDelete.Text = EmbeddedStringReader.ReadPrefixedString(991);
            buttonDelete.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(640) != 0;
            buttonDelete.Click += new EventHandler(ButtonDelete_Click);

            areasBindingSource.DataSource = typeof(AreaDefinition);

            textBoxDescription.Location = new Point(EmbeddedDataReader.ReadInt32(644), EmbeddedDataReader.ReadInt32(648));
            textBoxDescription.Name = EmbeddedStringReader.ReadPrefixedString(1004);
            textBoxDescription.Size = new Size(EmbeddedDataReader.ReadInt32(652), EmbeddedDataReader.ReadInt32(656));
            textBoxDescription.TabIndex = EmbeddedDataReader.ReadInt32(660);

            labelDescription.AutoSize = EmbeddedDataReader.ReadInt32(664) != 0;
            labelDescription.Location = new Point(EmbeddedDataReader.ReadInt32(668), EmbeddedDataReader.ReadInt32(672));
            labelDescription.Name = EmbeddedStringReader.ReadPrefixedString(1041);
            labelDescription.Size = new Size(EmbeddedDataReader.ReadInt32(676), EmbeddedDataReader.ReadInt32(680));
            labelDescription.TabIndex = EmbeddedDataReader.ReadInt32(684);
            labelDescription.Text = EmbeddedStringReader.ReadPrefixedString(1054);

            textBoxName.BorderStyle = (BorderStyle)EmbeddedDataReader.ReadInt32(688);
            textBoxName.BackColor = SystemColors.Control;
            textBoxName.Location = new Point(EmbeddedDataReader.ReadInt32(692), EmbeddedDataReader.ReadInt32(696));
            textBoxName.Name = EmbeddedStringReader.ReadPrefixedString(1079);
            textBoxName.ReadOnly = EmbeddedDataReader.ReadInt32(700) != 0;
            textBoxName.Size = new Size(EmbeddedDataReader.ReadInt32(704), EmbeddedDataReader.ReadInt32(708));
            textBoxName.TabIndex = EmbeddedDataReader.ReadInt32(712);

            labelName.AutoSize = EmbeddedDataReader.ReadInt32(716) != 0;
            labelName.Location = new Point(EmbeddedDataReader.ReadInt32(720), EmbeddedDataReader.ReadInt32(724));
            labelName.Name = EmbeddedStringReader.ReadPrefixedString(1098);
            labelName.Size = new Size(EmbeddedDataReader.ReadInt32(728), EmbeddedDataReader.ReadInt32(732));
            labelName.TabIndex = EmbeddedDataReader.ReadInt32(736);
            labelName.Text = EmbeddedStringReader.ReadPrefixedString(613);

            AutoScaleDimensions = new SizeF(EmbeddedDataReader.ReadSingle(740), EmbeddedDataReader.ReadSingle(744));
            AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.ReadInt32(748);
            ClientSize = new Size(EmbeddedDataReader.ReadInt32(752), EmbeddedDataReader.ReadInt32(756));
            Controls.Add(buttonDelete);
            Controls.Add(buttonAdd);
            Controls.Add(buttonEdit);
            Controls.Add(groupBoxArea);
            Controls.Add(listBoxAreas);
            FormBorderStyle = (FormBorderStyle)EmbeddedDataReader.ReadInt32(760);
            Icon = (Icon)resources.GetObject(EmbeddedStringReader.ReadPrefixedString(438));
            MaximizeBox = EmbeddedDataReader.ReadInt32(764) != 0;
            MinimizeBox = EmbeddedDataReader.ReadInt32(768) != 0;
            Name = EmbeddedStringReader.ReadPrefixedString(1111);
            ShowInTaskbar = EmbeddedDataReader.ReadInt32(772) != 0;
            StartPosition = (FormStartPosition)EmbeddedDataReader.ReadInt32(776);
            Text = EmbeddedStringReader.ReadPrefixedString(1132);
            groupBoxArea.ResumeLayout(EmbeddedDataReader.ReadInt32(780) != 0);
            groupBoxArea.PerformLayout();
            ((ISupportInitialize)areasBindingSource).EndInit();
            ResumeLayout(EmbeddedDataReader.ReadInt32(784) != 0);
        }
    }
}
