using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App
{
    // Each of these does the one operation that its callers and their twins show.

    public static class Holder052 { public static List<Point> Call() => new List<Point>(); }
    public static class HolderIroko { public static List<int> Call() => new List<int>(); }
    public static class Holder0312 { public static List<string> Call() => new List<string>(); }
    public static class StaticHolder076 { public static List<CellMark> Call() => new List<CellMark>(); }
    public static class StaticHolder129 { public static Point Call(MainForm form) => form.SelectedBrush; }
    public static class Holder015 { public static int Call(ref Point point) => point.X; }
    public static class HolderBeech { public static int Call(ref Point point) => point.Y; }
    public static class Holder124 { public static int Invoke(AreaRecord map) => map.Width; }
    public static class Provider007 { public static int Invoke(AreaRecord map) => map.Height; }
    public static class Provider068 { public static Part[][] Invoke(AreaRecord map) => map.tileMap; }
    public static class Provider024 { public static int[] Invoke(Part part) => part.Layers; }
    public static class StaticHolder044 { public static string[] Invoke(Part part) => part.Tilesets; }
    public static class Provider131 { public static int Invoke(Part part) => part.Overlay; }
    public static class Holder055 { public static string Invoke(Part part) => part.OverlayTileset; }
    public static class Holder004 { public static void Invoke(List<Point> list, Point item) => list.Add(item); }
    public static class StaticHolder013 { public static void Invoke(List<int> list, int item) => list.Add(item); }
    public static class Provider019 { public static void Invoke(List<string> list, string item) => list.Add(item); }
    public static class HolderIvy { public static void Invoke(List<CellMark> list, CellMark item) => list.Add(item); }
    public static class Provider101 { public static bool Invoke(RadioButton radio) => radio.Checked; }
    public static class StaticHolder111 { public static void Invoke(List<MapEditorAction> list, MapEditorAction item) => list.Add(item); }
    public static class HolderDeodar { public static List<MapEditorAction> Call(MainForm form) => form.MapEditorActionQueue; }
    public static class Holder065 { public static int Call(MainForm form) => form.MapEditorActionQueuePosition; }
    public static class StaticHolder025 { public static void Call(MainForm form, int position) => form.ChangeCount = position; }
    public static class HolderCedar { public static CellMark[][] Invoke(AreaRecord map) => map.Marks; }
    public static class StaticHolder086 { public static List<AttributeDefinition> Invoke(AreaRecord map) => map.Attributes; }
    public static class StaticHolder118 { public static void Invoke(List<AttributeDefinition> list, AttributeDefinition item) => list.Add(item); }
    public static class Holder0862 { public static bool Invoke(ToolStripMenuItem item) => item.Checked; }
    public static class Holder0822 { public static void Invoke(ToolStripMenuItem item, bool value) => item.Checked = value; }
    public static class StaticHolder141 { public static string Text => string.Empty; }
    public static class ConfigHolder105 { public static CellMark Config => null; }
    public static class StaticHolder005 { public static AreaDefinition Handle => null; }
    public static class Holder0212 { public static void Invoke(AreaRecord map, string value) => map.WidthText = value; }
    public static class Provider035 { public static void Invoke(AreaRecord map, string value) => map.HeightText = value; }
    public static class Holder0832 { public static void Invoke(AreaRecord map, bool value) => map.Shuffle = value; }
    public static class GridTextHolder { public static void Invoke(AreaRecord map, string value) => map.DisplayName = value; }
    public static class Provider042 { public static void Invoke(AreaRecord map, string value) => map.Score = value; }
    public static class Holder013 { public static void Invoke(AreaRecord map, string value) => map.TimeLimit = value; }
    public static class Provider059 { public static void Invoke(AreaRecord map, string value) => map.Seed = value; }
    public static class GridFlagHolder { public static void Invoke(AreaRecord map, bool value) => map.AutoSave = value; }
    public static class Holder116 { public static void Invoke(AreaRecord map, AreaDefinition area) => map.Area = area; }
    public static class Holder134 { public static IEnumerable<AreaDefinition> Call() => AreaDefinition.LoadAll(); }
    public static class StatusColorHolder { public static Color Call() => Color.Black; }
    public static class StaticHolder055 { public static Color Call() => Color.OrangeRed; }
    public static class HolderVervain { public static object Invoke(ComboBoxEdit comboBox) => comboBox.SelectedItem; }
    public static class Holder0882 { public static string Invoke(object value) => value.ToString(); }
    public static class Provider103 { public static void Invoke(ScrollBar scrollBar, int maximum) => scrollBar.Maximum = maximum; }
    public static class Provider048 { public static void Invoke(PictureBox pictureBox) => pictureBox.Invalidate(); }
    public static class Holder076 { public static void Call(MainForm form) => form.Invalidate(true); }
    public static class Provider091 { public static Keys Invoke(KeyEventArgs args) => args.KeyCode; }
    public static class Catalog033 { public static string Invoke(AreaRecord map) => map.Name; }
    public static class StaticHolder014 { public static DateTime Call() => DateTime.Now; }
    public static class Holder142 { public static void Invoke(Bitmap bitmap, string path, ImageFormat format) { using (bitmap) bitmap.Save(path, format); } }
    public static class ImageFormatHolder { public static ImageFormat Call() => ImageFormat.Png; }
    public static class Holder1352 { public static string Call(string first, string second) => string.Concat(first, second); }
    public static class HolderEucalyptus { public static void Call(MainForm form, int interval) => form.AutoSaveInterval = interval; }
    public static class FormHandle { public static int Call(MainForm form) => form.AutoSaveInterval; }
}
