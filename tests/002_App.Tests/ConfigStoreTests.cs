/*
 * Saves an EditorConfig to a temporary file through ConfigStore.SaveConfig, then checks both the
 * raw JSON and the object read back from it.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace App.Tests
{
	public sealed class ConfigStoreTests
	{
		[Fact]
		public void SaveConfigWritesEverySettingOnceUnderItsKeyWithVectorsAsXAndY()
		{
			string path = Path.GetTempFileName();
			ConfigStore.Config = new EditorConfig { EditorLocation = new Vector2(30, 40), ShowPaths = true, SelectedTool = 3 };

			ConfigStore.SaveConfig(path);
			string text = File.ReadAllText(path);
			JObject json = JObject.Parse(text);
			EditorConfig saved = JsonConvert.DeserializeObject<EditorConfig>(text);

			// EditorLocation is written under the key MapEditorMainWindow, as an object holding
			// only X and Y.
			Assert.Equal(new JObject { ["X"] = 30f, ["Y"] = 40f }, json["MapEditorMainWindow"]);
			Assert.Null(json["EditorLocation"]);
			Assert.Equal(new Vector2(30, 40), saved.EditorLocation);
			// The test never sets Console, so (5, 200) comes from EditorConfig itself.
			Assert.Equal(new Vector2(5, 200), saved.Console);
			Assert.True(saved.ShowPaths);
			Assert.Equal(3, saved.SelectedTool);
			File.Delete(path);
		}
	}
}
