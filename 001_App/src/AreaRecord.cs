using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace App
{
    /// <summary>
    /// One map: its cells indexed [x][y] (x below Width, y below Height), the attribute marks on
    /// them, the attributes it uses and its settings. Stored as JSON.
    /// </summary>
    public class AreaRecord
    {
        public AreaRecord()
        {
        }

        public AreaRecord(int rows, int columns)
        {
            tileMap = new Part[rows][];
            Marks = new CellMark[rows][];
            for (int i = 0; i < rows; i++)
            {
                tileMap[i] = Enumerable.Range(0, columns).Select(_ => new Part()).ToArray();
                Marks[i] = new CellMark[columns];
            }
        }

        public Part[][] tileMap;
        public CellMark[][] Marks;
        public List<AttributeDefinition> Attributes = new List<AttributeDefinition>();
        public AreaDefinition Area;

        public string Name;
        public string WidthText;
        public string HeightText;
        public string DisplayName;
        public string Score;
        public string TimeLimit;
        public string Seed;
        public bool Shuffle;
        public bool AutoSave;

        /// <summary>Names of the neighbouring maps, or null where there is none.</summary>
        public string Up, Down, Left, Right;

        /// <summary>The file the map was last read from or written to.</summary>
        [JsonIgnore] public string FilePath { get; set; }

        [JsonIgnore] public int Width => tileMap.Length;
        [JsonIgnore] public int Height => tileMap[0].Length;

        [JsonIgnore] public int Columns => Width;
        [JsonIgnore] public int Rows => Height;
        [JsonIgnore] public int RowCount => Width;
        [JsonIgnore] public int ColumnCount => Height;
        [JsonIgnore] public Part[][] Parts => tileMap;
        [JsonIgnore] public Part[][] DrawTiles => tileMap;
        [JsonIgnore] public Part[][] Cells => tileMap;
        [JsonIgnore] public CellMark[][] Tiles => Marks;
        [JsonIgnore] public CellMark[][] Elements => Marks;
        [JsonIgnore] public List<AttributeDefinition> Items => Attributes;
        [JsonIgnore] public AreaDefinition Mode { get => Area; set => Area = value; }
        [JsonIgnore] public string FileName => FilePath;
        [JsonIgnore] public string Value => Name;
    }

    /// <summary>One map cell: a tile code and sheet name per layer, and an overlay tile.</summary>
    public class Part
    {
        /// <summary>
        /// Tile code per layer, one layer for each position of the level track; -1 is an empty
        /// layer.
        /// </summary>
        public int[] Layers = Enumerable.Repeat(-1, AppStrings.MapEditorDarknessMaximumLevel + 1).ToArray();
        public string[] Tilesets = new string[AppStrings.MapEditorDarknessMaximumLevel + 1];
        public int Overlay = -1;
        public string OverlayTileset;
        public bool Solid;
        public bool Special;

        public void SetLayer(int layer, int code, string tileset)
        {
            Layers[layer] = code;
            Tilesets[layer] = tileset;
        }

        public void AddOpaqueTile(int code, string tileset)
        {
            Overlay = code;
            OverlayTileset = tileset;
        }

        public void SetFlags(bool solid, bool special)
        {
            Solid = solid;
            Special = special;
        }

        /// <summary>How many layers hold a tile.</summary>
        [JsonIgnore] public int Count => Layers.Count(code => code > -1);

        [JsonIgnore] public int[] codeMapping => Layers;
        [JsonIgnore] public int[] LayerTiles => Layers;
        [JsonIgnore] public int[] Values => Layers;
        [JsonIgnore] public string[] LayerImages => Tilesets;
        [JsonIgnore] public string[] TilesetIndices => Tilesets;
        [JsonIgnore] public int opaqueTileCode => Overlay;
        [JsonIgnore] public int TileIndex => Overlay;
        [JsonIgnore] public string ImageName => OverlayTileset;
        public void AddTile(int layer, int code, string tileset) => SetLayer(layer, code, tileset);
        public void SetLayerValue(int layer, int code, string tileset) => SetLayer(layer, code, tileset);
        public void SetLevelTile(int layer, int code, string tileset) => SetLayer(layer, code, tileset);
        public void SetValue(int code, string tileset) => AddOpaqueTile(code, tileset);
        public void SetTile(int code, string tileset) => AddOpaqueTile(code, tileset);
    }

    /// <summary>An attribute painted on a cell, named after its definition, with its entries.</summary>
    public class CellMark
    {
        public CellMark()
        {
        }

        public CellMark(AttributeDefinition definition)
        {
            Name = definition.Name;
        }

        public string Name;
        public List<GridRow> Rows = new List<GridRow>();

        [JsonIgnore] public int TotalCount => Rows.Count;
        [JsonIgnore] public List<GridRow> Records => Rows;
        [JsonIgnore] public string Attribute => Name;
    }

    /// <summary>One entry of a mark; properties so that a DataGridView can bind it.</summary>
    public class GridRow
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
