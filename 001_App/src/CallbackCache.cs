using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    /// <summary>Adds an attribute to a map's list only when the list holds none of its name yet.</summary>
    public class AttributeNameCheck
    {
        public AttributeDefinition Target;

        public bool HasOtherName(AttributeDefinition attribute) => attribute.Name != Target.Name;
    }

    /// <summary>Finds the area definition with the given name.</summary>
    public sealed class AreaNameFilter
    {
        public string Name;

        public bool MatchesName(AreaDefinition area) => area.Name == Name;
    }

    public sealed class CallbackCache
    {
        public static readonly CallbackCache Instance = new CallbackCache();

        /// <summary>The sheet names of every layer of a row of cells.</summary>
        public readonly Func<Part[], IEnumerable<string>> SelectLayerTilesets = row => row.SelectMany(part => part.Tilesets);

        /// <summary>The overlay sheet name of each cell of a row.</summary>
        public readonly Func<Part[], IEnumerable<string>> SelectOverlayTilesets = row => row.Select(part => part.OverlayTileset);

        public readonly Func<GridRow, string> FormatRecord = row => row.Name + ": " + row.Value;
    }
}
