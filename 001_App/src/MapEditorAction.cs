using System.Collections.Generic;
using System.Drawing;

namespace App
{
    public enum ToggleState
    {
        Off,
        On
    }

    /// <summary>One undo entry: which cells a change touched, and whether it set (On) or cleared
    /// (Off) them.</summary>
    public abstract class MapEditorAction
    {
        protected MapEditorAction(ToggleState kind, List<Point> points)
        {
            Kind = kind;
            Points = points;
        }

        public ToggleState Kind { get; }
        public List<Point> Points { get; }
    }

    /// <summary>A change of tile codes: per point the code and sheet name, on one layer or on the
    /// overlay when Overwrite is set.</summary>
    public class TileAction : MapEditorAction
    {
        public TileAction(ToggleState kind, List<Point> points, List<int> values, List<string> names, int layer, bool overwrite)
            : base(kind, points)
        {
            Values = values;
            Names = names;
            Layer = layer;
            Overwrite = overwrite;
        }

        public List<int> Values { get; }
        public List<string> Names { get; }
        public int Layer { get; }
        public bool Overwrite { get; }
    }

    /// <summary>A change of attribute marks: per point the mark.</summary>
    public class MarkAction : MapEditorAction
    {
        public MarkAction(ToggleState kind, List<Point> points, List<CellMark> elements)
            : base(kind, points)
        {
            Elements = elements;
        }

        public List<CellMark> Elements { get; }
    }

    public static class MapEditorActionList
    {
        public static void Push(this List<MapEditorAction> actions, MapEditorAction action) => actions.Add(action);
    }
}
