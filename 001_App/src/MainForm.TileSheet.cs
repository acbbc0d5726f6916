/*
 * Handles several menu commands of the main form and renders a map area into one flattened bitmap.
 * Toggle and mode handlers take their check states and intervals from integers read by
 * EmbeddedDataReader at fixed offsets. Each mode handler first resets all five mode items through
 * ApplyMenuCheckStates, then sets its own item and the auto-save interval, then reports the edit.
 * BuildTileSheet draws every cell's layers into per-layer bitmaps and overlays into a separate
 * bitmap, then stacks them into a new bitmap that the caller owns.
 */
using NetVips;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Compares the current state, taken as 0 or 1, with an embedded integer: with a stored 0 a
        /// checked item becomes unchecked and the reverse, while with a stored 1 the state stays
        /// the same.
        /// </summary>
        private void SyncExportItemState(object sender, EventArgs e)
        {
            ExportItem.Checked = (ExportItem.Checked ? 1 : 0) == EmbeddedDataReader.ReadInt32(3352);
        }

        /// <summary>
        /// Does nothing until a grid exists, so the setup dialog never opens without one; the
        /// dialog is modal and owned by this form.
        /// </summary>
        private void ShowMapPropertiesDialog(object sender, EventArgs e)
        {
            if (Grid != null)
            {
                new GridSetupForm(this).ShowDialog(this);
            }
        }

        /// <summary>
        /// A hidden board is shown with the form's owner; one that is already visible is only
        /// brought to the front, so a second instance is never made.
        /// </summary>
        private void ShowTileBoard(object sender, EventArgs e)
        {
            if (!SourceFile.Visible)
            {
                SourceFile.Show(owner);
                return;
            }

            SourceFile.BringToFront();
        }

        /// <summary>
        /// Same show-or-raise pattern as the tile board, applied to the status window.
        /// </summary>
        private void ShowStatusWindow(object sender, EventArgs e)
        {
            if (!Redo.Visible)
            {
                Redo.Show(owner);
                return;
            }

            Redo.BringToFront();
        }

        /// <summary>
        /// Returns a new bitmap sized to the whole map that the caller must dispose; every
        /// intermediate bitmap made here is disposed before returning.
        /// </summary>
        private Bitmap BuildTileSheet(AreaRecord map)
        {
            // Canvas size is the map size in cells times a per-cell pixel size read from embedded
            // data, so each cell gets a fixed-size slot.
            var canvasWidth = map.Width * EmbeddedDataReader.ReadInt32(3356);
            var canvasHeight = map.Height * EmbeddedDataReader.ReadInt32(3360);
            // One full-canvas bitmap per layer keeps lower layers separate until the final
            // composite; the array length and the loop bounds come from embedded values.
            var allTilesets = new Bitmap[EmbeddedDataReader.ReadInt32(3364)];
            var mapTileset = new Bitmap(canvasWidth, canvasHeight);
            for (var i = EmbeddedDataReader.ReadInt32(3368);
                 i < EmbeddedDataReader.ReadInt32(3376);
                 i += EmbeddedDataReader.ReadInt32(3372))
                allTilesets[i] = new Bitmap(canvasWidth, canvasHeight);

            var tileBaseRect = default(Rectangle);
            for (var x = EmbeddedDataReader.ReadInt32(3380); x < map.Width; x += EmbeddedDataReader.ReadInt32(3468))
                for (var y = EmbeddedDataReader.ReadInt32(3384); y < map.Height; y += EmbeddedDataReader.ReadInt32(3464))
                {
                    // Cells are addressed column first, as DrawTiles[x][y].
                    var cell = map.DrawTiles[x][y];
                    for (var layer = EmbeddedDataReader.ReadInt32(3388);
                         layer < EmbeddedDataReader.ReadInt32(3428);
                         layer += EmbeddedDataReader.ReadInt32(3424))
                    {
                        // A new Graphics is opened per layer per cell and released by the using
                        // block at once.
                        using (var graphics = Graphics.FromImage(allTilesets[layer]))
                        {
                            var tilesetIndex = cell.Layers[layer];
                            // Only indexes above the embedded threshold are drawn; the others
                            // leave that layer's slot transparent.
                            if (tilesetIndex > EmbeddedDataReader.ReadInt32(3392))
                            {
                                // The cell names its tileset per layer, and FindPageIndex turns
                                // that into a position in Images; the column and row then come
                                // from the tile index and the sheet width.
                                var tileset = Images[FindPageIndex(cell.Tilesets[layer])];
                                var indexX = TileMath.GetColumn(tilesetIndex, tileset.Width);
                                var indexY = TileMath.GetRow(tilesetIndex, tileset.Width);

                                // The source rectangle is the tile's column and row scaled to
                                // pixels; the sheet's DPI is set to the target's so that the
                                // pixel-unit DrawImage copies the tile unscaled.
                                tileBaseRect = new Rectangle(
                                    indexX * EmbeddedDataReader.ReadInt32(3396),
                                    indexY * EmbeddedDataReader.ReadInt32(3400),
                                    EmbeddedDataReader.ReadInt32(3404),
                                    EmbeddedDataReader.ReadInt32(3408)
                                );

                                ((Bitmap)tileset).SetResolution(graphics.DpiX, graphics.DpiY);
                                graphics.DrawImage(
                                    tileset,
                                    x * EmbeddedDataReader.ReadInt32(3412),
                                    y * EmbeddedDataReader.ReadInt32(3416),
                                    tileBaseRect,
                                    GraphicsUnit.Pixel
                                );
                            }
                        }
                    }

                    // Overlays go into their own bitmap rather than a layer bitmap, so they end up
                    // above all layers in the composite.
                    var overlayIndex = cell.Overlay;
                    if (overlayIndex > EmbeddedDataReader.ReadInt32(3432))
                    {
                        var overlay = Images[FindPageIndex(cell.OverlayTileset)];
                        var overlayX = TileMath.GetColumn(overlayIndex, overlay.Width);
                        var overlayY = TileMath.GetRow(overlayIndex, overlay.Width);

                        tileBaseRect = new Rectangle(
                            overlayX * EmbeddedDataReader.ReadInt32(3436),
                            overlayY * EmbeddedDataReader.ReadInt32(3440),
                            EmbeddedDataReader.ReadInt32(3444),
                            EmbeddedDataReader.ReadInt32(3448)
                        );

                        // Uses the same source rectangle and DPI matching as the layer tiles, but
                        // draws into mapTileset.
                        using (var overlayGraphics = Graphics.FromImage(mapTileset))
                        {
                            ((Bitmap)overlay).SetResolution(overlayGraphics.DpiX, overlayGraphics.DpiY);
                            overlayGraphics.DrawImage(
                                overlay,
                                x * EmbeddedDataReader.ReadInt32(3452),
                                y * EmbeddedDataReader.ReadInt32(3456),
                                tileBaseRect,
                                GraphicsUnit.Pixel
                            );
                        }
                    }
                }

            var result = new Bitmap(canvasWidth, canvasHeight);

            using (var rgraphics = Graphics.FromImage(result))
            {
                // Starts transparent, so cells with no drawn tile stay see-through in the result.
                rgraphics.Clear(Color.Transparent);
                // Layers are drawn in index order, so a higher index covers a lower one where both
                // have pixels.
                for (var i = EmbeddedDataReader.ReadInt32(3472);
                     i < EmbeddedDataReader.ReadInt32(3488);
                     i += EmbeddedDataReader.ReadInt32(3484))
                    rgraphics.DrawImage(allTilesets[i], EmbeddedDataReader.ReadInt32(3476), EmbeddedDataReader.ReadInt32(3480));

                // The overlay bitmap is drawn last and sits above every layer.
                rgraphics.DrawImage(mapTileset, EmbeddedDataReader.ReadInt32(3492), EmbeddedDataReader.ReadInt32(3496));
            }

            // The per-layer bitmaps and the overlay bitmap are freed here; only result leaves the
            // method.
            for (var i = EmbeddedDataReader.ReadInt32(3500);
                 i < EmbeddedDataReader.ReadInt32(3508);
                 i += EmbeddedDataReader.ReadInt32(3504))
                allTilesets[i].Dispose();
            mapTileset.Dispose();

            return result;
        }

        /// <summary>
        /// Undo and step back both call ShiftTilesDown, so they behave the same.
        /// </summary>
        private void OnUndoClick(object sender, EventArgs e)
        {
            ShiftTilesDown();
        }

        /// <summary>
        /// Redo and step forward both call ShiftTilesUp.
        /// </summary>
        private void OnRedoClick(object sender, EventArgs e)
        {
            ShiftTilesUp();
        }

        private void OnStepBackClick(object sender, EventArgs e)
        {
            ShiftTilesDown();
        }

        private void OnStepForwardClick(object sender, EventArgs e)
        {
            ShiftTilesUp();
        }

        /// <summary>
        /// Delegates to ListUsedTilesets.
        /// </summary>
        private void OnListUsedSheetsClick(object sender, EventArgs e)
        {
            ListUsedTilesets();
        }

        /// <summary>
        /// Same comparison rule as SyncExportItemState, with its own embedded value.
        /// </summary>
        private void ToggleViewTiles(object sender, EventArgs e)
        {
            ViewTilesItem.Checked = (ViewTilesItem.Checked ? 1 : 0) == EmbeddedDataReader.ReadInt32(3512);
        }

        /// <summary>
        /// Sets all five mode items from embedded values, which clears the previous mode before a
        /// handler marks its own item.
        /// </summary>
        private void ApplyMenuCheckStates()
        {
            ZoomInItem.Checked = EmbeddedDataReader.ReadInt32(3516) != 0;
            ZoomOutItem.Checked = EmbeddedDataReader.ReadInt32(3520) != 0;
            RotateLeftItem.Checked = EmbeddedDataReader.ReadInt32(3524) != 0;
            RotateRightItem.Checked = EmbeddedDataReader.ReadInt32(3528) != 0;
            FlipItem.Checked = EmbeddedDataReader.ReadInt32(3532) != 0;
        }

        /// <summary>
        /// Each mode handler follows the same three steps: reset all items, set its own item and
        /// interval, then pass the interval to NotifyMapEdited.
        /// </summary>
        private void ApplyZoomInMode(object sender, EventArgs e)
        {
            ApplyMenuCheckStates();
            ZoomInItem.Checked = EmbeddedDataReader.ReadInt32(3536) != 0;
            AutoSaveInterval = EmbeddedDataReader.ReadInt32(3540);
            // The edit is reported only after the check state and the interval are set.
            NotifyMapEdited(AutoSaveInterval);
        }

        private void ApplyZoomOutMode(object sender, EventArgs e)
        {
            ApplyMenuCheckStates();
            ZoomOutItem.Checked = EmbeddedDataReader.ReadInt32(3544) != 0;
            AutoSaveInterval = EmbeddedDataReader.ReadInt32(3548);
            NotifyMapEdited(AutoSaveInterval);
        }

        private void ApplyRotateLeftMode(object sender, EventArgs e)
        {
            ApplyMenuCheckStates();
            RotateLeftItem.Checked = EmbeddedDataReader.ReadInt32(3552) != 0;
            AutoSaveInterval = EmbeddedDataReader.ReadInt32(3556);
            NotifyMapEdited(AutoSaveInterval);
        }

        private void ApplyRotateRightMode(object sender, EventArgs e)
        {
            ApplyMenuCheckStates();
            RotateRightItem.Checked = EmbeddedDataReader.ReadInt32(3560) != 0;
            AutoSaveInterval = EmbeddedDataReader.ReadInt32(3564);
            NotifyMapEdited(AutoSaveInterval);
        }

        private void ApplyFlipMode(object sender, EventArgs e)
        {
            ApplyMenuCheckStates();
            FlipItem.Checked = EmbeddedDataReader.ReadInt32(3568) != 0;
            AutoSaveInterval = EmbeddedDataReader.ReadInt32(3572);
            NotifyMapEdited(AutoSaveInterval);
        }
    }
}
