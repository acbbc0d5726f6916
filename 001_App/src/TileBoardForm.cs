/*
 * Draws five small tile previews for the main form's selected grid cell and writes which sheet
 * each tile comes from into the labels. ShowTiles only invalidates the five boxes. Each box's
 * Paint handler then calls DrawPictureBox with a layer number from 0 to 4, and box 4 uses the
 * overlay path. DrawPictureBox reads Grid, SelectedCell, Images and FindPageIndex from the
 * MainForm given to the constructor, so the labels change only while painting runs.
 */
using System.Drawing;
using System.Windows.Forms;
namespace App {
  public sealed partial class TileBoardForm : Form {
    /// <summary>
    /// Edge length in sheet pixels of one tile. It scales the column and row into the source
    /// rectangle.
    /// </summary>
    private const int _imageSize = 512;
    private readonly MainForm _mainForm;
    /// <summary>
    /// These three properties expose designer controls under other names, so outside code can set
    /// their text.
    /// </summary>
    public Label PartLabel => this.TitleLabel;
    public TextBox ElementLabel => this.InputBox;
    public Label DetailsLabel => this.ResultLabel;
    public TileBoardForm(MainForm mainForm) {
      this.InitializeComponent();
      this._mainForm = mainForm;
    }
    /// <summary>
    /// Invalidate only queues a repaint. The previews and sheet labels refresh later, when each
    /// Paint handler runs.
    /// </summary>
    public void ShowTiles() {
      this.pictureBox_Shift.Invalidate();
      this.pictureBox_Spin.Invalidate();
      this.pictureBox_Limit.Invalidate();
      this.pictureBox_Type.Invalidate();
      this.pictureBox_Fancy.Invalidate();
    }
    /// <summary>
    /// With overlay set the name goes to label_Blue whatever tileNumber is; otherwise only
    /// tiles 0 to 3 have a label.
    /// </summary>
    private void ShowSheetName(string sheetName, int tileNumber, bool overlay = false) {
      if (overlay) {
        this.label_Blue.Text = sheetName;
        return;
      }
      // Without overlay, any tileNumber outside 0 to 3 changes no label.
      switch (tileNumber) {
        case 0:
          this.label_Height.Text = sheetName;
          break;
        case 1:
          this.label_Width.Text = sheetName;
          break;
        case 2:
          this.label_Red.Text = sheetName;
          break;
        case 3:
          this.label_Green.Text = sheetName;
          break;
      }
    }
    /// <summary>
    /// With overlay set, the box reads the cell's own TileIndex and ImageName instead of layer
    /// tileNumber. A negative index, no grid or no selected cell clears the box to white and blanks
    /// its label.
    /// </summary>
    private void DrawPictureBox(PaintEventArgs e, int tileNumber, bool overlay = false) {
      if (this._mainForm.Grid != null) {
        Point? cell = this._mainForm.SelectedCell;
        if (cell.HasValue) {
          // X is used as the row and Y as the column, matching the Cells[row][col] indexing below.
          int row = cell.Value.X;
          int col = cell.Value.Y;
          if (overlay) {
            // The overlay tile and its sheet name come from the cell itself, not from LayerTiles.
            int overlayIndex = this._mainForm.Grid.Cells[row][col].TileIndex;
            if (overlayIndex > -1) {
              string p = this._mainForm.Grid.Cells[row][col].ImageName;
              int page = this._mainForm.FindPageIndex(p);
              int overlayColumn = TileMath.ColumnOf(overlayIndex, this._mainForm.Images[page].Width);
              int overlayRow = TileMath.RowOf(overlayIndex, this._mainForm.Images[page].Width);
              // For example, column 2 and row 1 give the source rectangle (1024, 512, 512, 512).
              Rectangle overlaySource = new Rectangle(overlayColumn * _imageSize, overlayRow * _imageSize, _imageSize, _imageSize);
              ((Bitmap)this._mainForm.Images[page]).SetResolution(e.Graphics.DpiX, e.Graphics.DpiY);
              e.Graphics.DrawImage(this._mainForm.Images[page], 0, 0, overlaySource, GraphicsUnit.Pixel);
              this.ShowSheetName(p, tileNumber, true);
              return;
            }
            e.Graphics.Clear(Color.White);
            this.ShowSheetName(string.Empty, tileNumber, true);
            return;
          }
          // A negative entry means the layer has no tile. Such a layer goes to the white-clear
          // branch below.
          int index = this._mainForm.Grid.Cells[row][col].LayerTiles[tileNumber];
          if (index > -1) {
            string t = this._mainForm.Grid.Cells[row][col].LayerImages[tileNumber];
            int page = this._mainForm.FindPageIndex(t);
            int column = TileMath.ColumnOf(index, this._mainForm.Images[page].Width);
            int line = TileMath.RowOf(index, this._mainForm.Images[page].Width);
            Rectangle source = new Rectangle(column * _imageSize, line * _imageSize, _imageSize, _imageSize);
            ((Bitmap)this._mainForm.Images[page]).SetResolution(e.Graphics.DpiX, e.Graphics.DpiY);
            e.Graphics.DrawImage(this._mainForm.Images[page], 0, 0, source, GraphicsUnit.Pixel);
            this.ShowSheetName(t, tileNumber, false);
            return;
          }
          e.Graphics.Clear(Color.White);
          this.ShowSheetName(string.Empty, tileNumber, false);
          return;
        }
        // A grid exists but no cell is selected.
        e.Graphics.Clear(Color.White);
        this.ShowSheetName(string.Empty, tileNumber, overlay);
        return;
      }
      // No grid is loaded yet.
      e.Graphics.Clear(Color.White);
      this.ShowSheetName(string.Empty, tileNumber, overlay);
    }
    private void pictureBox_Shift_Paint(object sender, PaintEventArgs e) => this.DrawPictureBox(e, 0, false);
    private void pictureBox_Spin_Paint(object sender, PaintEventArgs e) => this.DrawPictureBox(e, 1, false);
    private void pictureBox_Limit_Paint(object sender, PaintEventArgs e) => this.DrawPictureBox(e, 2, false);
    private void pictureBox_Type_Paint(object sender, PaintEventArgs e) => this.DrawPictureBox(e, 3, false);
    /// <summary>
    /// Only this box passes overlay, so its label is always label_Blue.
    /// </summary>
    private void pictureBox_Fancy_Paint(object sender, PaintEventArgs e) => this.DrawPictureBox(e, 4, true);
  }
}
