/*
 * Tests how PageCache loads, saves, looks up and deletes attribute and area definitions, using
 * real files. The constructor clears both static lists, so each test sees only what it loads or
 * adds. The random hex string in unique tags the test's names and file names, which lets Dispose
 * find and delete the attribute files that test wrote. The tests check that the built-in
 * attributes from TileMath lead the list, are not written out, and are not replaced by a file or a
 * map that uses the same name.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// PageCache keeps the attribute and area definitions in static lists and in the settings
    /// folder. Each test starts from empty lists and uses names of its own, and removes its files.
    /// </summary>
    public sealed class PageCacheTests : IDisposable
    {
        /// <summary>
        /// A GUID in N format is 32 hex digits with no hyphens, so it can sit inside names and file
        /// names and be matched by the wildcard in Dispose.
        /// </summary>
        private readonly string unique = Guid.NewGuid().ToString("N");

        public PageCacheTests()
        {
            PageCache.AttributeDefinitions = null;
            PageCache.Areas = null;
            // The settings folder must exist before a test can write its files into it.
            Directory.CreateDirectory(PageCache.attributeDirectory);
        }

        public void Dispose()
        {
            // Only files in the attribute folder whose names contain unique are deleted, so files
            // that other tests wrote are left alone.
            foreach (string file in Directory.GetFiles(PageCache.attributeDirectory, "*" + unique + "*"))
            {
                File.Delete(file);
            }
        }

        private string SettingsFile(string name) => Path.Combine(PageCache.attributeDirectory, name);

        [Fact]
        public void LoadAttributeDefinitions_SeedsBuiltInsThenReadsFiles_FirstNameWins()
        {
            // One file has a new name; the other reuses the first built-in's name with a different
            // title.
            File.WriteAllText(SettingsFile("A_" + unique + ".json"),
                JsonConvert.SerializeObject(new AttributeDefinition { Name = unique, Title = "Door", Items = { new ItemRecord { Name = "Key", IsOptional = true } } }));
            File.WriteAllText(SettingsFile("B_" + unique + ".json"),
                JsonConvert.SerializeObject(new AttributeDefinition { Name = TileMath.FirstDefaultAttribute.Name, Title = "Replaced" }));

            PageCache.LoadAttributeDefinitions();

            // Take(3) equals the whole DefaultAttributes sequence only when the three built-ins
            // fill the first three places, in their own order.
            Assert.Equal(TileMath.DefaultAttributes, PageCache.AttributeDefinitions.Take(3));
            AttributeDefinition loaded = PageCache.FindAttributeByName(unique);
            Assert.Equal("Door", loaded.Title);
            Assert.True(loaded.Items.Single().IsOptional);
            // Same, not Equal: the built-in object itself comes back, so the B_ file that reused
            // its name was skipped.
            Assert.Same(TileMath.FirstDefaultAttribute, PageCache.FindAttributeByName(TileMath.FirstDefaultAttribute.Name));
            // Lookup also works through a CellMark built from a definition, and a null CellMark
            // gives null instead of throwing.
            Assert.Same(loaded, PageCache.FindAttributeByName(new CellMark(loaded)));
            Assert.Null(PageCache.FindAttributeByName((CellMark)null));
        }

        [Fact]
        public void SaveAttributeDefinitions_WritesOnlyAddedDefinitions_AndSaveAttributeDefinitionDeletesOne()
        {
            PageCache.LoadAttributeDefinitions();
            var added = new AttributeDefinition { Name = unique, DataLocation = "Map", Code = "D" };
            PageCache.AttributeDefinitions.Add(added);

            PageCache.SaveAttributeDefinitions();

            // The file name is DataLocation, an underscore, then Name, so here it is Map_ followed
            // by unique.
            string file = SettingsFile("Map_" + unique + ".json");
            Assert.Equal("D", JsonConvert.DeserializeObject<AttributeDefinition>(File.ReadAllText(file)).Code);
            // Built-ins would be saved under the same pattern, so none of their files may appear.
            Assert.All(TileMath.DefaultAttributes, builtIn =>
                Assert.False(File.Exists(SettingsFile(builtIn.DataLocation + "_" + builtIn.Name + ".json"))));

            // Deleting removes both the file and the list entry, which the next two asserts check.
            PageCache.DeleteAttributeDefinition(added);

            Assert.False(File.Exists(file));
            Assert.Null(PageCache.FindAttributeByName(unique));
        }

        [Fact]
        public void LoadAttributeDefinitionsOfAMap_AddsNewNamesOnly_AndSavesThem()
        {
            var map = new AreaRecord(16, 16);
            var own = new AttributeDefinition { Name = unique, DataLocation = "Map" };
            map.Attributes.Add(own);
            map.Attributes.Add(new AttributeDefinition { Name = TileMath.SecondDefaultAttribute.Name });

            PageCache.LoadAttributeDefinitions(map);
            // The second call, with the map's list set to null, must neither throw nor undo what
            // the first call added.
            map.Attributes = null;
            PageCache.LoadAttributeDefinitions(map);

            // The map's own object is added as is, while its definition that reuses the second
            // built-in's name gives way to the built-in.
            Assert.Same(own, PageCache.FindAttributeByName(unique));
            Assert.Same(TileMath.SecondDefaultAttribute, PageCache.FindAttributeByName(TileMath.SecondDefaultAttribute.Name));
            // Adding definitions from a map also saves the new one to the settings folder.
            Assert.True(File.Exists(SettingsFile("Map_" + unique + ".json")));
        }

        [Fact]
        public void LoadAreas_ReadsTheAreaFilesOfEveryDirectoryName()
        {
            // Area files go into TileMath.AreaPath; the second file sets DirectoryName to Town,
            // and LoadAreas must find both.
            File.WriteAllText(Path.Combine(TileMath.AreaPath, "Area_" + unique + ".sarea"),
                JsonConvert.SerializeObject(new AreaDefinition { Name = "area" + unique }));
            File.WriteAllText(Path.Combine(TileMath.AreaPath, "Town_" + unique + ".sarea"),
                JsonConvert.SerializeObject(new AreaDefinition { Name = "town" + unique, DirectoryName = "Town" }));

            PageCache.LoadAreas();

            Assert.NotNull(PageCache.FindAreaByName("area" + unique));
            Assert.NotNull(PageCache.FindAreaByName("town" + unique));
        }

        [Fact]
        public void SaveAreas_ThenLoadAreas_ReloadsANewArea_AndSaveAreaDefinitionDeletesIt()
        {
            PageCache.LoadAreas();
            var area = new AreaDefinition { Title = "Forest" + unique, Notes = string.Empty };
            PageCache.Areas.Add(area);
            PageCache.SaveAreas();
            // Clearing the list makes the next LoadAreas read only what is on disk.
            PageCache.Areas = null;

            PageCache.LoadAreas();

            AreaDefinition reloaded = PageCache.FindAreaByName(area.Name);
            Assert.Equal(area.Title, reloaded.Title);

            // Deleting and then reloading shows that the file is gone, not only the list entry.
            PageCache.DeleteAreaDefinition(reloaded);
            PageCache.Areas = null;
            PageCache.LoadAreas();

            Assert.Null(PageCache.FindAreaByName(area.Name));
        }

        [Fact]
        public void AddArea_AddsTheMapsAreaOnce_AndIgnoresAMapWithoutOne()
        {
            var map = new AreaRecord(16, 16) { Area = new AreaDefinition { Name = unique } };

            PageCache.AddArea(map);
            // A different object with the same Name is not added, and a map with no Area is
            // skipped.
            PageCache.AddArea(new AreaRecord(16, 16) { Area = new AreaDefinition { Name = unique } });
            PageCache.AddArea(new AreaRecord(16, 16));

            Assert.Same(map.Area, PageCache.Areas.Single());
        }
    }
}
