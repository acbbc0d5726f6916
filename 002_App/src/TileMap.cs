using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;

namespace App
{
	/// <summary>
	/// A map of Width by Height cells, reached as Tiles[x][y]. A map file is this class as JSON.
	/// </summary>
	public sealed class TileMap
	{
		public TileMap(int width, int height)
		{
			Width = width;
			Height = height;
			Tiles = new MapTile[width][];
			for (int x = 0; x < width; x++)
			{
				Tiles[x] = new MapTile[height];
				for (int y = 0; y < height; y++)
					Tiles[x][y] = new MapTile();
			}
		}

		public int Width { get; }
		public int Height { get; }
		[JsonProperty]
		public MapTile[][] Tiles { get; private set; }
		public string GroundTextureName { get; set; }
		public string FringeTextureName { get; set; }
		public string GroundColorTextureName { get; set; }
		public string FringeColorTextureName { get; set; }
		public string Name { get; set; }
	}

	/// <summary>
	/// One map cell. The editor draws Layers (tile index per layer, on the sheet named in
	/// LayerSheets) and the collision tile; the map renderer draws the ground slots and the fringe,
	/// whose values and texture ids are packed differently, so the two sets are kept apart.
	/// </summary>
	public sealed class MapTile
	{
		public int[] Layers = new int[EmbeddedData.ReadInt(1496)];
		public string[] LayerSheets = new string[EmbeddedData.ReadInt(1496)];
		public int CollisionTile;
		public string CollisionSheet;
		public MapEntity Entity;
		public bool IsStart;
		public int[] GroundValues = new int[32];
		public string[] GroundTextureIds = new string[32];
		public int FringeValue;
		public string FringeTextureId;
	}

	/// <summary>
	/// An entity placed on a cell; Id is its key in EntityLibrary.
	/// </summary>
	public sealed class MapEntity
	{
		public int Id;
	}

	public sealed class EntityDefinition
	{
		public string Name { get; set; }
		public System.Drawing.Color Color { get; set; }
	}

	public static class EntityLibrary
	{
		public static readonly Dictionary<int, EntityDefinition> Definitions = new Dictionary<int, EntityDefinition>();

		public static EntityDefinition Find(int id) => Definitions[id];
	}

	/// <summary>
	/// Finds tiles on the tile sheets, which are cut into 32-pixel cells counted row by row.
	/// </summary>
	public static class TileMath
	{
		private const int TileSize = 32;

		public static int IndexOfSheet(string sheetName, List<string> names) => names.IndexOf(sheetName);

		public static int GetColumn(int tileIndex, int sheetPixelWidth) => tileIndex % (sheetPixelWidth / TileSize);

		public static int GetRow(int tileIndex, int sheetPixelWidth) => tileIndex / (sheetPixelWidth / TileSize);
	}

	/// <summary>
	/// The map renderer's names for TileMath's lookups.
	/// </summary>
	public static class ByteHelper
	{
		public static int GetTilesetIdFromValue(string sheetName, List<string> tilesets) => TileMath.IndexOfSheet(sheetName, tilesets);

		public static int GetTilesetPortionFromValue(int value, int textureWidth) => TileMath.GetColumn(value, textureWidth);

		public static int GetTilesetPortionYFromValue(int value, int textureWidth) => TileMath.GetRow(value, textureWidth);
	}

	public static class MapContentTextureHelper
	{
		/// <summary>
		/// The tile sheets are the ones MainGame loaded, in the order of their names.
		/// </summary>
		public static Texture2D GetTextureFromId(ContentManager content, int id) => MainGame.TileSheet[id];
	}

	public static class Core
	{
		public static ContentManager Content { get; set; }
		public static List<string> Tilesets => MainGame.TileSheetNames;
		public static Microsoft.Xna.Framework.Vector2 CameraOffset
		{
			get => MainGame.TopLeftMapPixel;
			set => MainGame.TopLeftMapPixel = value;
		}
	}
}
