/*
 * Shows an editable grid of name/value rows for an attribute definition and returns them to the
 * main form. The constructor builds a fresh CellMark, either copying names and values from an
 * existing mark or seeding one empty row per record name, then binds its rows to the grid. The
 * convert handler checks required rows before handing the mark to the main form and closing.
 */
namespace App {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

public sealed class ItemGridForm : Form
{
  private readonly MainForm mainForm;
  private readonly AttributeDefinition attributeDefinition;
  private readonly CellMark cellMark;
  private IContainer components;
  private Button convertButton;
  private DataGridView blockList;
  private Label totalTileCount;
  public ItemGridForm(
    MainForm mainForm,
    AttributeDefinition attributeDefinition,
    CellMark source = null)
  {
    this.InitializeComponent();
    this.mainForm = mainForm;
    this.attributeDefinition = attributeDefinition;
    if (source != null)
    {
      // New GridRow objects are created, so edits in the grid change only this copy and never the
      // source mark's rows.
      this.cellMark = new CellMark(attributeDefinition);
      foreach (GridRow sourceRow in source.Rows)
      {
        GridRow newRow = new GridRow();
        newRow.Name = sourceRow.Name;
        newRow.Value = sourceRow.Value;
        this.cellMark.Rows.Add(newRow);
      }
    }
    else
    {
      this.cellMark = new CellMark(attributeDefinition);
      foreach (ItemRecord record in attributeDefinition.Records)
      {
        GridRow newRow = new GridRow();
        newRow.Name = record.Name;
        this.cellMark.Rows.Add(newRow);
      }
    }
    this.totalTileCount.Text = "total: " + this.cellMark.TotalCount;
    BindingSource bindingSource = new BindingSource();
    bindingSource.DataSource = this.cellMark.Rows;
    this.blockList.DataSource = bindingSource;
    this.blockList.Columns[EmbeddedDataReader.ReadInt32(6068)].ReadOnly = EmbeddedDataReader.ReadInt32(6072) != 0;
  }

  private void ConvertButton_Click(object sender, EventArgs e)
  {
    foreach (GridRow row in this.cellMark.Rows)
    {
      // Rows whose name matches no record are skipped, and with duplicate record names the first
      // match wins.
      ItemRecord record = this.attributeDefinition.Records.FirstOrDefault(candidate => candidate.Name == row.Name);
      // Stops at the first required row with a null or empty value, so the mark is not applied and
      // the form stays open.
      if (record != null && string.IsNullOrEmpty(row.Value) && !record.IsOptional)
      {
        this.mainForm.SetStatus(row.Name + EmbeddedStringReader.ReadPrefixedString(12689), Color.Red);
        return;
      }
    }
    this.mainForm.ApplyCellMark(this.cellMark);
    this.Close();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (this.components != null)
        this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof (ItemGridForm));
    this.convertButton = new Button();
    this.blockList = new DataGridView();
    this.totalTileCount = new Label();
    ((ISupportInitialize) this.blockList).BeginInit();
    this.SuspendLayout();
    this.convertButton.Location = new Point(EmbeddedDataReader.ReadInt32(5936), EmbeddedDataReader.ReadInt32(5940));
    this.convertButton.Name = "convert-to-blocks";
    this.convertButton.Size = new Size(EmbeddedDataReader.ReadInt32(5944), EmbeddedDataReader.ReadInt32(5948));
    this.convertButton.TabIndex = EmbeddedDataReader.ReadInt32(5952);
    this.convertButton.Text = EmbeddedStringReader.ReadPrefixedString(12749);
    this.convertButton.UseVisualStyleBackColor = EmbeddedDataReader.ReadInt32(5956) != 0;
    this.convertButton.Click += new EventHandler(this.ConvertButton_Click);
    this.blockList.AllowUserToAddRows = EmbeddedDataReader.ReadInt32(5960) != 0;
    this.blockList.AllowUserToDeleteRows = EmbeddedDataReader.ReadInt32(5964) != 0;
    this.blockList.AllowUserToResizeColumns = EmbeddedDataReader.ReadInt32(5968) != 0;
    this.blockList.AllowUserToResizeRows = EmbeddedDataReader.ReadInt32(5972) != 0;
    this.blockList.BackgroundColor = SystemColors.Control;
    this.blockList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.blockList.Location = new Point(EmbeddedDataReader.ReadInt32(5980), EmbeddedDataReader.ReadInt32(5984));
    this.blockList.MultiSelect = EmbeddedDataReader.ReadInt32(5988) != 0;
    this.blockList.Name = "blockList";
    this.blockList.SelectionMode = DataGridViewSelectionMode.CellSelect;
    this.blockList.Size = new Size(EmbeddedDataReader.ReadInt32(5996), EmbeddedDataReader.ReadInt32(6000));
    this.blockList.TabIndex = EmbeddedDataReader.ReadInt32(6004);
    this.totalTileCount.AutoSize = EmbeddedDataReader.ReadInt32(6008) != 0;
    this.totalTileCount.Location = new Point(EmbeddedDataReader.ReadInt32(6012), EmbeddedDataReader.ReadInt32(6016));
    this.totalTileCount.Name = "totalTileCount";
    this.totalTileCount.Size = new Size(EmbeddedDataReader.ReadInt32(6020), EmbeddedDataReader.ReadInt32(6024));
    this.totalTileCount.TabIndex = EmbeddedDataReader.ReadInt32(6028);
    this.totalTileCount.Text = "total: ";
    this.AutoScaleDimensions = new SizeF(EmbeddedDataReader.ReadSingle(6032), EmbeddedDataReader.ReadSingle(6036));
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(EmbeddedDataReader.ReadInt32(6044), EmbeddedDataReader.ReadInt32(6048));
    this.ControlBox = EmbeddedDataReader.ReadInt32(6052) != 0;
    this.Controls.Add(this.totalTileCount);
    this.Controls.Add(this.convertButton);
    this.Controls.Add(this.blockList);
    this.Icon = (Icon) resources.GetObject("$this.Icon");
    this.Name = "Block List";
    this.ShowInTaskbar = EmbeddedDataReader.ReadInt32(6056) != 0;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "BlockListForm";
    ((ISupportInitialize) this.blockList).EndInit();
    this.ResumeLayout(EmbeddedDataReader.ReadInt32(6064) != 0);
    this.PerformLayout();
  }
}
}
