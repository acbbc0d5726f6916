using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    /// <summary>Adds an attribute to a map's list only when the list holds none of its name yet.</summary>
    public class CellState
    {
        public AttributeDefinition Target;

        public bool Matches(AttributeDefinition attribute) => attribute.Name != Target.Name;
    }

    /// <summary>Finds the area definition with the given name.</summary>
    public sealed class ItemFilter
    {
        public string Name;

        public bool MatchesName(AreaDefinition area) => area.Name == Name;
        public bool MatchesLabel(AreaDefinition area) => MatchesName(area);
    }

    public sealed class CallbackCache
    {
        public static readonly CallbackCache Instance = new CallbackCache();

        /// <summary>The sheet names of every layer of a row of cells.</summary>
        public readonly Func<Part[], IEnumerable<string>> SelectManyPartNames = row => row.SelectMany(part => part.Tilesets);

        /// <summary>The overlay sheet name of each cell of a row.</summary>
        public readonly Func<Part[], IEnumerable<string>> SelectPartNames = row => row.Select(part => part.OverlayTileset);

        public readonly Func<GridRow, string> FormatRecord = row => row.Name + ": " + row.Value;
    }
}
