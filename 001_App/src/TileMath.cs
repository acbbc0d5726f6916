using System;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Tile positions on a sheet of 512-pixel tiles, numbered row by row, and the editor's folders
    /// and built-in attributes.
    /// </summary>
    public static class TileMath
    {
        private const int TileSize = 512;

        public static int GetCode(int column, int row, int pagePixelWidth) => row * (pagePixelWidth / TileSize) + column;
        public static int GetColumn(int code, int pagePixelWidth) => code % (pagePixelWidth / TileSize);
        public static int GetRow(int code, int pagePixelWidth) => code / (pagePixelWidth / TileSize);

        public static int TileIndex(int column, int row, int pagePixelWidth) => GetCode(column, row, pagePixelWidth);
        public static int ColumnOf(int code, int pagePixelWidth) => GetColumn(code, pagePixelWidth);
        public static int RowOf(int code, int pagePixelWidth) => GetRow(code, pagePixelWidth);

        public static readonly string DocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>Area definitions are kept beside the attribute definitions.</summary>
        public static string AreaPath => PageCache.attributeDirectory;

        /// <summary>Maps are kept in the data folder, which MainForm creates at start.</summary>
        public static string MapDirectory => PageCache.dataDirectory;
        public static string assetsPath => MapDirectory;

        /// <summary>The file of the map with this name, as GridSetupForm builds it.</summary>
        public static string MapPath(string name) =>
            string.Concat(MapDirectory, EmbeddedStringReader.ReadPrefixedString(4), name, EmbeddedStringReader.ReadPrefixedString(2763));

        public static readonly AttributeDefinition FirstDefaultAttribute = new AttributeDefinition { Name = "Default1" };
        public static readonly AttributeDefinition SecondDefaultAttribute = new AttributeDefinition { Name = "Default2" };
        public static readonly AttributeDefinition ThirdDefaultAttribute = new AttributeDefinition { Name = "Default3" };

        /// <summary>The built-in attributes, which are never written to disk.</summary>
        public static readonly ICollection<AttributeDefinition> DefaultAttributes =
            new[] { FirstDefaultAttribute, SecondDefaultAttribute, ThirdDefaultAttribute };
        public static ICollection<AttributeDefinition> ReservedDefinitions => DefaultAttributes;
    }

    public static class AppStrings
    {
        public const string TileMapFormatPattern = "{0}";
        public const int MapEditorGraphicsPanelOffsetX = 0;
        public const int MapEditorGraphicsPanelOffsetY = 0;
        public const int MapEditorDarknessMaximumLevel = 10;
        public const int MapEditorDarknessStartingLevel = 3;
    }

    public static class Loc
    {
        public const string _OK = "OK";
        public const string _Filter = "Filter:";
    }

    public static class EditorState
    {
        /// <summary>The attribute sheets offered for painting: every loaded definition.</summary>
        public static List<AttributeDefinition> activeAttributes => PageCache.AttributeDefinitions;
    }
}
