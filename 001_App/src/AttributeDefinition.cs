using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace App
{
    /// <summary>
    /// A kind of attribute that can be painted on cells, with the entries each mark of it holds.
    /// Stored as JSON; a new one gets a unique name, since the editor never asks for one.
    /// </summary>
    public class AttributeDefinition
    {
        public string Name { get; set; } = Guid.NewGuid().ToString("N");
        public string Title { get; set; }
        public string Code { get; set; }
        public ColorRgb Color { get; set; }
        public bool Flag { get; set; }
        public List<ItemRecord> Items { get; set; } = new List<ItemRecord>();
        public string Source { get; set; }
        public string DataLocation { get; set; }
        public bool IsActive { get; set; }

        [JsonIgnore] public List<ItemRecord> Records => Items;
    }

    /// <summary>One entry that marks of a definition hold.</summary>
    public class ItemRecord
    {
        public string Name { get; set; }
        public bool IsOptional { get; set; }
    }

    public class ColorRgb
    {
        public ColorRgb(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    /// <summary>
    /// A kind of area a map can belong to. Stored as JSON named DirectoryName_Name.sarea, which
    /// LoadAreas reads back.
    /// </summary>
    public class AreaDefinition
    {
        public string Name { get; set; } = Guid.NewGuid().ToString("N");
        public string Title { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string DirectoryName { get; set; } = "Area";
        public bool IsVisible { get; set; }

        public static IEnumerable<AreaDefinition> LoadAll()
        {
            PageCache.LoadAreas();
            return PageCache.Areas;
        }
    }
}
