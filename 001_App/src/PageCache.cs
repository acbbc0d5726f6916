/*
 * Keeps two shared in-memory lists, one of attribute definitions and one of area definitions, and
 * syncs them with JSON files on disk through Newtonsoft.Json. Each list is created on first use by
 * a load or add method, and the attribute list starts with three default attributes. Load and add
 * methods merge entries by Name, and an entry whose Name is already present is skipped, so earlier
 * entries win. Save methods write one file per entry, delete methods remove both the file and the
 * entry, and the Find methods expect their list to be set already.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;

namespace App
{
    public static class PageCache
    {
        /// <summary>
        /// Stays null until EnsureAttributeDefinitions runs; once set, defaults come first.
        /// </summary>
        public static List<AttributeDefinition> AttributeDefinitions { get; set; }
        public static List<AreaDefinition> Areas { get; set; }

        public static readonly string baseDirectory = Application.StartupPath;
        public static readonly string dataDirectory = Path.Combine(baseDirectory, "Data");
        public static readonly string pagePattern = "*.page";
        public static readonly string areaDirectory = Path.Combine(baseDirectory, "Areas");
        /// <summary>
        /// Attribute files are stored outside the program folder, under TileMath.DocumentsPath.
        /// </summary>
        public static readonly string attributeDirectory = Path.Combine(TileMath.DocumentsPath, @"Cannoli\Settings");
        public static readonly string definitionExtension = ".json";

        /// <summary>
        /// Loading twice from unchanged files adds nothing, because every Name read the first time
        /// is already present.
        /// </summary>
        public static void LoadAttributeDefinitions()
        {
            EnsureAttributeDefinitions();

            DirectoryInfo directory = new DirectoryInfo(attributeDirectory);
            // Creating the folder lets GetFiles below return an empty array instead of failing on
            // a missing folder.
            if (!Directory.Exists(attributeDirectory))
            {
                Directory.CreateDirectory(attributeDirectory);
            }

            FileInfo[] inf = directory.GetFiles("*" + definitionExtension);
            for (int i = 0; i < inf.Length; i += 1)
            {
                FileInfo file = inf[i];
                string json = File.ReadAllText(file.DirectoryName + @"\" + file.Name);

                AttributeDefinition def = JsonConvert.DeserializeObject<AttributeDefinition>(json);

                // The check is against Name only, so a file named like a default attribute never
                // replaces the default; against an empty list, All returns true.
                if (PageCache.AttributeDefinitions.All(_attribute => _attribute.Name != def.Name))
                {
                    PageCache.AttributeDefinitions.Add(def);
                }
            }
        }

        /// <summary>
        /// Definitions carried by the record are merged in and then persisted at once; a record
        /// with null Attributes still triggers the save.
        /// </summary>
        public static void LoadAttributeDefinitions(AreaRecord areaRecord)
        {
            EnsureAttributeDefinitions();

            if (areaRecord.Attributes != null)
            {
                foreach (AttributeDefinition ad in areaRecord.Attributes)
                {
                    if (PageCache.AttributeDefinitions.All(_attribute => _attribute.Name != ad.Name))
                    {
                        PageCache.AttributeDefinitions.Add(ad);
                    }
                }
            }

            SaveAttributeDefinitions();
        }

        public static void DeleteAttributeDefinition(AttributeDefinition definition)
        {
            // Example: DataLocation "Grid" and Name "Height" give "Grid_Height.json" in the
            // attribute folder.
            string settings = attributeDirectory + @"\" + definition.DataLocation + "_" + definition.Name + definitionExtension;

            File.Delete(settings);

            PageCache.AttributeDefinitions.Remove(definition);
        }

        public static void DeleteAreaDefinition(AreaDefinition area)
        {
            string settings = TileMath.AreaPath + @"\" + area.DirectoryName + "_" + area.Name + ".sarea";

            File.Delete(settings);

            PageCache.Areas.Remove(area);
        }

        private static void EnsureAttributeDefinitions()
        {
            if (PageCache.AttributeDefinitions == null)
            {
                PageCache.AttributeDefinitions = new List<AttributeDefinition>();
                // Because the defaults are added first, any loaded or merged definition that
                // shares a default's Name is skipped.
                PageCache.AttributeDefinitions.AddRange(new AttributeDefinition[]
                {
                    TileMath.FirstDefaultAttribute,
                    TileMath.SecondDefaultAttribute,
                    TileMath.ThirdDefaultAttribute
                });
            }
        }

        /// <summary>
        /// Unlike the attribute list, the area list starts empty, with no defaults.
        /// </summary>
        public static void LoadAreas()
        {
            EnsureAreaDefinitions();

            DirectoryInfo directory = new DirectoryInfo(TileMath.AreaPath);
            if (!Directory.Exists(TileMath.AreaPath))
            {
                Directory.CreateDirectory(TileMath.AreaPath);
            }

            // Every area file is read, since SaveAreas names files DirectoryName + "_" + Name
            // whatever the DirectoryName.
            FileInfo[] inf = directory.GetFiles("*.sarea");
            for (int i = 0; i < inf.Length; i += 1)
            {
                FileInfo file = inf[i];
                string json = File.ReadAllText(file.DirectoryName + @"\" + file.Name);

                AreaDefinition area = JsonConvert.DeserializeObject<AreaDefinition>(json);

                // Areas are deduplicated by Name alone, so two files that differ only in
                // DirectoryName yield just the first one enumerated.
                if (PageCache.Areas.All(_Area => _Area.Name != area.Name))
                {
                    PageCache.Areas.Add(area);
                }
            }
        }

        /// <summary>
        /// Changes memory only; SaveAreas must be called to write the area to disk, and a record
        /// with a null Area is ignored.
        /// </summary>
        public static void AddArea(AreaRecord areaRecord)
        {
            EnsureAreaDefinitions();

            if (areaRecord.Area != null)
            {
                if (PageCache.Areas.All(_Area => _Area.Name != areaRecord.Area.Name))
                {
                    PageCache.Areas.Add(areaRecord.Area);
                }
            }
        }

        private static void EnsureAreaDefinitions()
        {
            if (PageCache.Areas == null)
            {
                PageCache.Areas = new List<AreaDefinition>();
            }
        }

        public static void SaveAttributeDefinitions()
        {
            if (!Directory.Exists(attributeDirectory))
            {
                Directory.CreateDirectory(attributeDirectory);
            }

            // Defaults are left out by List.Contains, which uses the type's equality, so only
            // entries that match a default in that sense are skipped.
            foreach (AttributeDefinition ad in PageCache.AttributeDefinitions.Where(_Attribute => !TileMath.DefaultAttributes.Contains(_Attribute)))
            {
                string json = JsonConvert.SerializeObject(ad);
                // Must match the path built in DeleteAttributeDefinition, or that method won't find
                // the file to delete.
                string settings = attributeDirectory + @"\" + ad.DataLocation + "_" + ad.Name + definitionExtension;

                // An existing file with the same name is overwritten.
                File.WriteAllText(settings, json);
            }
        }

        public static void SaveAreas()
        {
            if (!Directory.Exists(TileMath.AreaPath))
            {
                Directory.CreateDirectory(TileMath.AreaPath);
            }

            // Areas must already be set by LoadAreas or AddArea, since the loop reads it directly.
            foreach (AreaDefinition area in PageCache.Areas)
            {
                string json = JsonConvert.SerializeObject(area);
                string settings = TileMath.AreaPath + @"\" + area.DirectoryName + "_" + area.Name + ".sarea";

                File.WriteAllText(settings, json);
            }
        }

        public static AttributeDefinition FindAttributeByName(string name)
        {
            // Exact, case-sensitive match; returns null when nothing matches. AttributeDefinitions
            // must already be set, since it is read directly.
            return AttributeDefinitions.FirstOrDefault(_Attribute => _Attribute.Name == name);
        }

        public static AttributeDefinition FindAttributeByName(CellMark mark)
        {
            // A null mark is looked up by an empty name instead of throwing.
            return FindAttributeByName((mark != null) ? mark.Name : "");
        }

        public static AreaDefinition FindAreaByName(string name)
        {
            // Same lookup as for attributes; it returns the first area with that Name, or null,
            // and Areas must already be set.
            return Areas.FirstOrDefault(_Area => _Area.Name == name);
        }
    }
}
