/*
 * Keeps the editor's settings in one object that round-trips through an indented JSON file, and
 * applies some of them to global state when loaded. LoadConfig picks which file to read and
 * creates one from constructor defaults if none exists. It then deserializes that file into the
 * static Config, copies IgnoreCollisions into StartupManager.IsEditor, and turns the stored
 * Resolution integer into a DisplaySettings preset and size. SaveConfig writes whatever Config
 * currently holds, so LoadConfig must run first for Config to be set.
 */
namespace App {
///////////////////////////////////////////////////////////////////////////////
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;
///////////////////////////////////////////////////////////////////////////////

public sealed class EditorConfig {
	/// <summary>
	/// Stored as a plain integer and cast to DisplaySettings.ResolutionPreset by LoadConfig; it is
	/// not range-checked here.
	/// </summary>
	private int			  resolution;
	private Vector2		  mapEditorMainWindow;
	private Vector2		  tileInfo;
	private Vector2		  placementMode;
	private Vector2		  console;
	private Vector2		  consoleSize;
	private Vector2		  mapProperties;
	private bool		  showGrid;
	private bool		  showTileInfo;
	private bool		  showConsole = false;
	private bool		  showMapProperties;
	private bool		  autoSaveMap;
	private int			  autoSaveInterval;
	private bool		  ignoreCollisions;

	/// <summary>
	/// Only the main window and console locations get non-zero defaults. These values are what a
	/// freshly created config file contains. Newtonsoft builds the object through this constructor
	/// before applying the JSON, so they also stand for keys missing from an existing file.
	/// </summary>
	public EditorConfig() {
		MapEditorMainWindow = new Vector2(900, 600);
		Console = new Vector2(5, 200);
	}

	public int Resolution { get => resolution; set => resolution = value; }
	public Vector2 MapEditorMainWindow { get => mapEditorMainWindow; set => mapEditorMainWindow = value; }
	public Vector2 TileInfo { get => tileInfo; set => tileInfo = value; }
	public Vector2 PlacementMode { get => placementMode; set => placementMode = value; }
	public Vector2 Console { get => console; set => console = value; }
	public Vector2 ConsoleSize { get => consoleSize; set => consoleSize = value; }
	public Vector2 MapProperties { get => mapProperties; set => mapProperties = value; }
	public bool ShowGrid { get => showGrid; set => showGrid = value; }
	public bool ShowTileInfo { get => showTileInfo; set => showTileInfo = value; }
	public bool ShowConsole { get => showConsole; set => showConsole = value; }
	public bool ShowMapProperties { get => showMapProperties; set => showMapProperties = value; }
	public bool AutoSaveMap { get => autoSaveMap; set => autoSaveMap = value; }
	public int AutoSaveInterval { get => autoSaveInterval; set => autoSaveInterval = value; }
	public bool IgnoreCollisions { get => ignoreCollisions; set => ignoreCollisions = value; }

	// MainGame's names for four of the window locations above; they are saved under those keys.
	[JsonIgnore] public Vector2 EditorLocation { get => MapEditorMainWindow; set => MapEditorMainWindow = value; }
	[JsonIgnore] public Vector2 TilesWindowLocation { get => TileInfo; set => TileInfo = value; }
	[JsonIgnore] public Vector2 BrushWindowLocation { get => PlacementMode; set => PlacementMode = value; }
	[JsonIgnore] public Vector2 PropertiesWindowLocation { get => MapProperties; set => MapProperties = value; }
	/// <summary>
	/// These auto-properties have no alias and are serialized under their own names.
	/// </summary>
	public Vector2 LayersWindowLocation { get; set; }
	public Vector2 PropertiesWindowSize { get; set; }
	public string MapDirectory { get; set; }
	public string TileDirectory { get; set; }
	public string CharacterDirectory { get; set; }
	public bool ShowPaths { get; set; }
	public bool SnapToGrid { get; set; }
	public bool ShowBackground { get; set; }
	public bool ShowForeground { get; set; }
	public bool ShowOverlay { get; set; }
	public int SelectedTool { get; set; }
}

public static class Paths {
	public const string DEFAULT_CONFIG_NAME = "config.json";
}

public static class ConfigStore {
	private static EditorConfig config;

	/// <summary>
	/// On-demand saves the current state of the config file to disk.
	/// </summary>
	/// <param name="path"> Filepath our config saves to. </param>
	public static void SaveConfig(string path = Paths.DEFAULT_CONFIG_NAME) {
		File.WriteAllText(path, JsonConvert.SerializeObject(Config, Formatting.Indented));
	}

	/// <summary>
	/// Builds a config checking if our config file exists or not.
	/// </summary>
	/// <param name="path"> Filepath our config resides in. </param>
	public static void LoadConfig(string path = Paths.DEFAULT_CONFIG_NAME) {
		// A missing path falls back to config.json in the working directory, so
		// LoadConfig("other.json") with no such file reads config.json instead.
		if (!File.Exists(path))
			path = Paths.DEFAULT_CONFIG_NAME;

		// Makes sure the read below has a file; a newly written one holds the constructor
		// defaults.
		if (!File.Exists(path))
			File.WriteAllText(path, JsonConvert.SerializeObject(new EditorConfig(), Formatting.Indented));

		Config = JsonConvert.DeserializeObject<EditorConfig>(File.ReadAllText(path));
		// Settings are applied only after Config is replaced, so this global state reflects the
		// file just read.
		StartupManager.IsEditor = Config.IgnoreCollisions;
		DisplaySettings.Current = (DisplaySettings.ResolutionPreset)Config.Resolution;
		switch (DisplaySettings.Current) {
			case DisplaySettings.ResolutionPreset.Small:
				DisplaySettings.CurrentResolutionDimensions = DisplaySettings.SmallSize;
				break;
			case DisplaySettings.ResolutionPreset.Medium:
				DisplaySettings.CurrentResolutionDimensions = DisplaySettings.MediumSize;
				break;
			// Huge and any unrecognized integer both end up as Large, because Current is
			// overwritten here; a stored Resolution of 99 yields Large with LargeSize.
			case DisplaySettings.ResolutionPreset.Huge:
			default:
				DisplaySettings.Current = DisplaySettings.ResolutionPreset.Large;
				DisplaySettings.CurrentResolutionDimensions = DisplaySettings.LargeSize;
				break;
		}
	}

	public static EditorConfig Config { get => config; set => config = value; }
}
}
