/*
 * Runs a tile-map editor inside the game loop: the game window draws the map, and WinForms tool
 * windows edit it. The constructor loads ConfigStore and saves it again on exit. Initialize
 * restores window positions, sizes, checkboxes and the tool from that config, and hooks handlers
 * that write later changes back. LoadContent turns each file in a folder into a tile-sheet texture
 * and adds its name to a parallel list. Each Update reads input, moves the camera, updates windows
 * and rebuilds the debug text. Each Draw layers tiles, collision, objects, lighting, grid, border,
 * selector and windows in one sprite batch. Static properties share fonts, sheets, the camera and
 * the scroll offset with other code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace App
{
	public sealed class MainGame : Microsoft.Xna.Framework.Game
	{
		private static Texture2D _lightTexture;
		private static SpriteFont _mainFont, _nameFont;
		private SpriteRenderer _spriteRenderer;
		/// <summary>
		/// The layer, glow and shadow targets are replaced on every Draw by the sprite renderer.
		/// _mapRenderTarget is cleared to black once in Initialize and is only drawn while no map
		/// is loaded.
		/// </summary>
		private RenderTarget2D _layerRenderTarget, _shadowRenderTarget, _glowRenderTarget, _mapRenderTarget;
		public const int MaxPathLength = 250;
		private readonly GraphicsDeviceManager _graphics;
		private SpriteBatch _spriteBatch;

		private Character _player;
		private readonly List<Character> _characters;
		/// <summary>
		/// Computed at the start of each Draw and read by UpdateDebugText on the next Update.
		/// </summary>
		private double _frameRate;
		private bool _save;
		private bool _middle;

		//Input and debug output
		private InputState _input;
		/// <summary>
		/// Cleared and refilled on every Update, so it only ever holds the current frame's lines.
		/// </summary>
		private MessageLog _messageLog;
		private int _frameCount;
		private double _frameTime;
		private WindowManager _windowManager;
		private TileSet _tileSet;
		/// <summary>
		/// TileSheet and TileSheetNames are parallel lists: the name at index i belongs to the
		/// texture at index i. Draw relies on this when it maps a cell's sheet name to a texture
		/// through TileMath.IndexOfSheet.
		/// </summary>
		private static List<Texture2D> _tileSheet;
		private static List<string> _tileSheetNames;
		/// <summary>
		/// A texture with one white pixel that DrawLine stretches and rotates into lines of any
		/// colour.
		/// </summary>
		private Texture2D _blankTile;

		//Colors
		private readonly Color _gridColor, _selectorColor, _blockedColor, _emptyColor;

		private static Camera2D _mainCamera;
		/// <summary>
		/// The map pixel shown at the screen's top-left corner. Every map drawing subtracts it
		/// before multiplying by the camera zoom.
		/// </summary>
		private static Vector2 _topLeftMapPixel;

		/// <summary>
		/// Null when the game window's handle does not belong to a WinForms Form; the code that
		/// touches it checks for this first.
		/// </summary>
		public System.Windows.Forms.Form GameForm;
		private readonly GameClock _clock;
		private EditorForm _editorForm;
		private Vector2? _tile;

		public MainGame()
		{
			_frameCount = EmbeddedData.ReadInt(1928);
			_frameTime = EmbeddedData.ReadDouble(1932);

			//Setting Colors
			_gridColor = Color.Gray;
			_selectorColor = Color.White;
			_blockedColor = Color.Red;
			_emptyColor = Color.Orange;
			_clock = new GameClock((byte)EmbeddedData.ReadInt(1940));
			// Must run before Initialize, which reads ConfigStore.Config for every window
			// position, checkbox and tool it restores.
			ConfigStore.LoadConfig(StringResources.ReadString(1168));

			//Editor Setup
			_graphics = new GraphicsDeviceManager(this)
			{
				PreferHalfPixelOffset = EmbeddedData.ReadInt(1944) != 0,
				GraphicsProfile = GraphicsProfile.HiDef
			};
			Content.RootDirectory = StringResources.ReadString(1982);
			// Saving on exit keeps the positions, sizes and toggles that the event handlers wrote
			// into ConfigStore.Config during the session.
			Exiting += (sender, args) =>
			{
				ConfigStore.SaveConfig(StringResources.ReadString(1168));
			};

			// Created here, so the renderer built in Initialize gets a list instead of null.
			_characters = new List<Character>();
		}

		public static Texture2D LightTexture
		{
			get => _lightTexture;
			set => _lightTexture = value;
		}

		public static SpriteFont MainFont
		{
			get => _mainFont;
			set => _mainFont = value;
		}

		public static SpriteFont NameFont
		{
			get => _nameFont;
			set => _nameFont = value;
		}

		public static List<Texture2D> TileSheet
		{
			get => _tileSheet;
			set => _tileSheet = value;
		}

		public static List<string> TileSheetNames
		{
			get => _tileSheetNames;
			set => _tileSheetNames = value;
		}

		public static Camera2D MainCamera
		{
			get => _mainCamera;
			set => _mainCamera = value;
		}

		public static Vector2 TopLeftMapPixel
		{
			get => _topLeftMapPixel;
			set => _topLeftMapPixel = value;
		}

		private static IEnumerable<string> GetFileNames()
		{
			// Returns full paths for every file in a folder under the current directory.
			// Directory.GetFiles throws if that folder is missing, and LoadContent would then
			// fail.
			return Directory.GetFiles(Environment.CurrentDirectory + StringResources.ReadString(1070));
		}

		protected override void Initialize()
		{
			//Input Setup
			_input = new InputState(PlayerIndex.One);
			_messageLog = new MessageLog(EmbeddedData.ReadInt(1128));

			//Camera positioning
			InitializeCamera();
			int tool;
			// The camera must exist before this point, which is why InitializeCamera runs first.
			// The viewport is the screen size reduced by margins read from EmbeddedData.
			MainCamera.ViewportWidth = Dimensions.Screen.Width - EmbeddedData.ReadInt(1132);
			MainCamera.ViewportHeight = Dimensions.Screen.Height - EmbeddedData.ReadInt(1136);
			_middle = EmbeddedData.ReadInt(1140) != 0;
			_graphics.PreferredBackBufferWidth = Dimensions.Screen.Width;
			_graphics.PreferredBackBufferHeight = Dimensions.Screen.Height;
			_graphics.SynchronizeWithVerticalRetrace = GameClock.VerticalSync;
			// ApplyChanges commits the back-buffer size and vsync before any render target or
			// texture is created on the device.
			_graphics.ApplyChanges();
			// _tileSet is still null here. UpdateTileView passes the real tile set to the renderer
			// once a map loads.
			CreateSpriteRenderer();

			//Blank tile used for lines
			_blankTile = new Texture2D(GraphicsDevice, EmbeddedData.ReadInt(1144), EmbeddedData.ReadInt(1148));
			// SetData needs an array whose length equals the texture's width times height. Exactly
			// one element is set to white and the rest stay transparent.
			var data = new Color[EmbeddedData.ReadInt(1152)];
			data[EmbeddedData.ReadInt(1156)] = Color.White;
			_blankTile.SetData(data);

			//Editor windows
			EditorConfig config = ConfigStore.Config;
			var editorForm = new EditorForm(config.MapDirectory, config.TileDirectory, config.CharacterDirectory);
			editorForm.Location = new System.Drawing.Point((int)ConfigStore.Config.EditorLocation.X, (int)ConfigStore.Config.EditorLocation.Y);
			editorForm.TilesWindow.Location = new System.Drawing.Point((int)ConfigStore.Config.TilesWindowLocation.X, (int)ConfigStore.Config.TilesWindowLocation.Y);
			editorForm.BrushWindow.Location = new System.Drawing.Point((int)ConfigStore.Config.BrushWindowLocation.X, (int)ConfigStore.Config.BrushWindowLocation.Y);
			editorForm.PropertiesWindow.Location = new System.Drawing.Point((int)ConfigStore.Config.PropertiesWindowLocation.X, (int)ConfigStore.Config.PropertiesWindowLocation.Y);
			editorForm.LayersWindow.Location = new System.Drawing.Point((int)ConfigStore.Config.LayersWindowLocation.X, (int)ConfigStore.Config.LayersWindowLocation.Y);
			_editorForm = editorForm;

			var propertiesSize = new System.Drawing.Size((int)ConfigStore.Config.PropertiesWindowSize.X, (int)ConfigStore.Config.PropertiesWindowSize.Y);
			// System.Drawing.Size.IsEmpty is true only when width and height are both zero, as for
			// a size that was never saved. In that case the window keeps its designer size.
			if (!propertiesSize.IsEmpty)
			{
				_editorForm.PropertiesWindow.Size = new System.Drawing.Size((int)ConfigStore.Config.PropertiesWindowSize.X, (int)ConfigStore.Config.PropertiesWindowSize.Y);
			}

			_editorForm.ShowGridCheckBox.Checked = ConfigStore.Config.ShowGrid;
			_editorForm.SnapToGridCheckBox.Checked = ConfigStore.Config.SnapToGrid;
			_editorForm.ShowPathsCheckBox.Checked = ConfigStore.Config.ShowPaths;

			//Restore the selected tool
			tool = ConfigStore.Config.SelectedTool;
			// If the saved tool matches none of five accepted values, both the config entry and
			// the local copy are reset to a default.
			if (tool != EmbeddedData.ReadInt(1160) && tool != EmbeddedData.ReadInt(1164) && tool != EmbeddedData.ReadInt(1168) && tool != EmbeddedData.ReadInt(1172) && tool != EmbeddedData.ReadInt(1176))
			{
				ConfigStore.Config.SelectedTool = EmbeddedData.ReadInt(1180);
				tool = EmbeddedData.ReadInt(1184);
			}
			_editorForm.SelectedTool = ConfigStore.Config.SelectedTool;

			// Checks the toolbar button for the restored tool. A value that matches none of the
			// branches leaves every button as it is.
			if (tool == EmbeddedData.ReadInt(1192))
			{
				_editorForm.PaintToolButton.Checked = EmbeddedData.ReadInt(1212) != 0;
			}
			else if (tool == EmbeddedData.ReadInt(1196))
			{
				_editorForm.EraseToolButton.Checked = EmbeddedData.ReadInt(1216) != 0;
			}
			else if (tool == EmbeddedData.ReadInt(1200))
			{
				_editorForm.FillToolButton.Checked = EmbeddedData.ReadInt(1220) != 0;
			}
			else if (tool == EmbeddedData.ReadInt(1204))
			{
				_editorForm.SelectToolButton.Checked = EmbeddedData.ReadInt(1224) != 0;
			}
			else if (tool == EmbeddedData.ReadInt(1208))
			{
				_editorForm.PickToolButton.Checked = EmbeddedData.ReadInt(1228) != 0;
			}

			// Most of these handlers only copy window geometry or checkbox states into
			// ConfigStore.Config, which the Exiting handler saves.
			_editorForm.ExitRequested += new EventHandler(OnExitRequested);
			_editorForm.MapLoaded += new EventHandler(OnMapLoaded);
			_editorForm.LocationChanged += new EventHandler(OnEditorLocationChanged);
			_editorForm.TilesWindow.LocationChanged += new EventHandler(OnTilesWindowLocationChanged);
			_editorForm.BrushWindow.LocationChanged += new EventHandler(OnBrushWindowLocationChanged);
			_editorForm.PropertiesWindow.LocationChanged += new EventHandler(OnPropertiesWindowLocationChanged);
			_editorForm.PropertiesWindow.SizeChanged += new EventHandler(OnPropertiesWindowSizeChanged);
			_editorForm.LayersWindow.LocationChanged += new EventHandler(OnLayersWindowLocationChanged);
			_editorForm.BackgroundCheckBox.CheckedChanged += new EventHandler(OnBackgroundCheckedChanged);
			_editorForm.ForegroundCheckBox.CheckedChanged += new EventHandler(OnForegroundCheckedChanged);
			_editorForm.OverlayCheckBox.CheckedChanged += new EventHandler(OnOverlayCheckedChanged);
			_editorForm.ShowGridCheckBox.CheckedChanged += new EventHandler(OnShowGridCheckedChanged);
			_editorForm.ShowGridMenuItem.Click += new EventHandler(OnShowGridMenuItemClick);
			_editorForm.SnapToGridCheckBox.CheckedChanged += new EventHandler(OnSnapToGridCheckedChanged);
			_editorForm.ShowPathsCheckBox.CheckedChanged += new EventHandler(OnShowPathsCheckedChanged);
			_editorForm.ToolChanged += OnToolChanged;
			_editorForm.VisibilityToggled += OnVisibilityToggled;
			_editorForm.Show();

			//Console window, placed and shown as the config says
			var console = new EditorForm(this);
			console.AlignContents(DisplaySettings.Current);
			console.Location = new System.Drawing.Point((int)config.Console.X, (int)config.Console.Y);
			var consoleSize = new System.Drawing.Size((int)config.ConsoleSize.X, (int)config.ConsoleSize.Y);
			if (!consoleSize.IsEmpty)
			{
				console.Size = consoleSize;
			}
			if (config.ShowConsole)
			{
				console.Show();
			}

			// Control.FromHandle returns the WinForms control behind the game window. The "as
			// Form" cast yields null when that control is not a Form, and then no handlers are
			// attached.
			GameForm = Control.FromHandle(Window.Handle) as Form;
			if (GameForm != null)
			{
				GameForm.LocationChanged += new EventHandler(OnGameFormLocationChanged);
				GameForm.Disposed += new EventHandler(OnGameFormDisposed);
			}

			//Empty map background
			_mapRenderTarget = new RenderTarget2D(GraphicsDevice, Dimensions.Screen.Width, Dimensions.Screen.Height);
			// Drawing to the target and then setting the render target back to null returns output
			// to the back buffer. Without the reset, later frames would draw into this texture.
			GraphicsDevice.SetRenderTarget(_mapRenderTarget);
			GraphicsDevice.Clear(Color.Black);
			GraphicsDevice.SetRenderTarget(null);

			// Game.Initialize calls LoadContent. Fonts and tile sheets therefore load after the
			// editor windows exist but before the first Update.
			base.Initialize();
		}

		private void OnShowPathsCheckedChanged(object sender, EventArgs e)
		{
			ConfigStore.Config.ShowPaths = _editorForm.ShowPathsCheckBox.Checked;
		}

		protected override void LoadContent()
		{
			_spriteBatch = new SpriteBatch(GraphicsDevice);

			// MainFont must be loaded before CreateWindowManager, which is called at the end of
			// this method.
			MainFont = Content.Load<SpriteFont>(StringResources.ReadString(1093));
			NameFont = Content.Load<SpriteFont>(StringResources.ReadString(1110));

			TileSheet = new List<Texture2D>();
			TileSheetNames = new List<string>();
			LightTexture = Content.Load<Texture2D>(StringResources.ReadString(1127));

			foreach (string fileName in GetFileNames())
			{
				// Builds the name stored in TileSheetNames from the file path by splitting on
				// characters read from EmbeddedData. The index into parts is a split's element
				// count minus an embedded offset.
				string[] parts = fileName.Split(new char[] { (char)EmbeddedData.ReadInt(1240) });
				string lastPart = parts[fileName.Split(new char[] { (char)EmbeddedData.ReadInt(1252) }).Length - EmbeddedData.ReadInt(1256)];
				string name = lastPart.Split(new char[] { (char)EmbeddedData.ReadInt(1268) })[EmbeddedData.ReadInt(1272)];

				using (FileStream stream = File.OpenRead(fileName))
				{
					// Texture2D.FromStream decodes the image. Its pixels are copied out so they
					// can be rewritten before the texture is used.
					Texture2D textureData = Texture2D.FromStream(GraphicsDevice, stream);
					var data = new Color[textureData.Width * textureData.Height];
					textureData.GetData(data);

					//Premultiply the alpha of the loaded pixels
					int i = EmbeddedData.ReadInt(1276);
					while (i < data.Length)
					{
						data[i] = Color.FromNonPremultiplied(data[i].ToVector4());
						i += EmbeddedData.ReadInt(1280);
					}

					textureData.SetData(data);

					TileSheet.Add(textureData);
				}

				// Added right after its texture, so the two lists stay the same length and share
				// indices.
				TileSheetNames.Add(name);
			}

			MainCamera.SetPosition(Vector2.Zero);
			CreateWindowManager();
		}

		protected override void Draw(GameTime gameTime)
		{
			// A value from EmbeddedData is divided by this frame's elapsed milliseconds and
			// rounded; the result is shown in the debug text.
			_frameRate = Math.Round(EmbeddedData.ReadDouble(1428) / gameTime.ElapsedGameTime.TotalMilliseconds);

			if (_spriteRenderer != null)
			{
				// These targets are rendered with the same _spriteBatch before the main Begin. A
				// SpriteBatch cannot start a second batch while one is open, and switching render
				// targets mid-batch would break the frame.
				_layerRenderTarget = _spriteRenderer.RenderLayer(_spriteBatch);
				_glowRenderTarget = _spriteRenderer.RenderGlow(_spriteBatch, LightTexture, _editorForm.LightLevel);
				_shadowRenderTarget = _spriteRenderer.RenderShadow(_spriteBatch, LightTexture, _editorForm.LightLevel);
			}

			// BackToFront sorts by each draw's layerDepth, so the depth floats passed below decide
			// what overlaps. PointClamp keeps tile pixels sharp when zoomed. The null arguments
			// select the default blend, depth, rasterizer, effect and matrix.
			_spriteBatch.Begin(
				SpriteSortMode.BackToFront,
				null,
				SamplerState.PointClamp,
				null,
				null,
				null,
				null
			);

			if (_editorForm.Map == null)
				_spriteBatch.Draw(_mapRenderTarget, Vector2.Zero, Color.Black);

			if (_layerRenderTarget != null)
				_spriteBatch.Draw(_layerRenderTarget, Vector2.Zero, Color.White);

			if (_editorForm.Map != null)
			{
				// Visits every map cell and draws its tile layers, then optionally its collision
				// tile and its object labels.
				for (int x = EmbeddedData.ReadInt(1440); x < _editorForm.Map.Width; x += EmbeddedData.ReadInt(1592))
				{
					for (int y = EmbeddedData.ReadInt(1444); y < _editorForm.Map.Height; y += EmbeddedData.ReadInt(1588))
					{
						//Tile layers
						for (int layer = EmbeddedData.ReadInt(1448); layer < EmbeddedData.ReadInt(1496); layer += EmbeddedData.ReadInt(1492))
						{
							// A tile index at or below an embedded threshold means an empty layer,
							// and nothing is drawn for it.
							int tileIndex = _editorForm.Map.Tiles[x][y].Layers[layer];
							if (tileIndex > EmbeddedData.ReadInt(1452))
							{
								// The cell stores its sheet by name. IndexOfSheet turns that name
								// into a TileSheet index, and the column and row within the sheet
								// come from the tile index and the sheet width.
								Texture2D sheet = TileSheet[TileMath.IndexOfSheet(_editorForm.Map.Tiles[x][y].LayerSheets[layer], TileSheetNames)];
								int column = TileMath.GetColumn(tileIndex, sheet.Width);
								int row = TileMath.GetRow(tileIndex, sheet.Width);
								var source = new Rectangle(column * EmbeddedData.ReadInt(1456), row * EmbeddedData.ReadInt(1460), EmbeddedData.ReadInt(1464), EmbeddedData.ReadInt(1468));
								// The screen position is (cell pixel - TopLeftMapPixel) times
								// Zoom. For example, a map pixel x of 96 with TopLeftMapPixel.X of
								// 64 at zoom 2 lands at screen x 64. The scale is Zoom as well, so
								// tiles grow with the camera.
								_spriteBatch.Draw(sheet, new Vector2((x * EmbeddedData.ReadInt(1472) - TopLeftMapPixel.X) * MainCamera.Zoom, (y * EmbeddedData.ReadInt(1476) - TopLeftMapPixel.Y) * MainCamera.Zoom), source, Color.White, EmbeddedData.ReadFloat(1480), Vector2.Zero, MainCamera.Zoom, SpriteEffects.None, EmbeddedData.ReadFloat(1488));
							}
						}

						//Collision layer
						if (_editorForm.ShowCollisionCheckBox.Checked)
						{
							// Drawn only while the collision checkbox is ticked, with the same
							// empty-index rule and the same screen transform as the tile layers.
							int collisionIndex = _editorForm.Map.Tiles[x][y].CollisionTile;
							if (collisionIndex > EmbeddedData.ReadInt(1500))
							{
								Texture2D sheet = TileSheet[TileMath.IndexOfSheet(_editorForm.Map.Tiles[x][y].CollisionSheet, TileSheetNames)];
								int column = TileMath.GetColumn(collisionIndex, sheet.Width);
								int row = TileMath.GetRow(collisionIndex, sheet.Width);
								var source = new Rectangle(column * EmbeddedData.ReadInt(1504), row * EmbeddedData.ReadInt(1508), EmbeddedData.ReadInt(1512), EmbeddedData.ReadInt(1516));
								_spriteBatch.Draw(sheet, new Vector2((x * EmbeddedData.ReadInt(1520) - TopLeftMapPixel.X) * MainCamera.Zoom, (y * EmbeddedData.ReadInt(1524) - TopLeftMapPixel.Y) * MainCamera.Zoom), source, Color.White, EmbeddedData.ReadFloat(1528), Vector2.Zero, MainCamera.Zoom, SpriteEffects.None, EmbeddedData.ReadFloat(1536));
							}
						}

						//Start points and objects
						if (_editorForm.ShowObjectsCheckBox.Checked)
						{
							var cell = _editorForm.Map.Tiles[x][y];
							if (cell.IsStart)
							{
								// Labels a start cell with fixed text from StringResources, scaled
								// by zoom like the tiles.
								_spriteBatch.DrawString(NameFont, StringResources.ReadString(1165), new Vector2((x * EmbeddedData.ReadInt(1540) - TopLeftMapPixel.X) * MainCamera.Zoom, (y * EmbeddedData.ReadInt(1544) - TopLeftMapPixel.Y) * MainCamera.Zoom), Color.Orange, EmbeddedData.ReadFloat(1548), Vector2.Zero, EmbeddedData.ReadFloat(1552) * MainCamera.Zoom, SpriteEffects.None, EmbeddedData.ReadFloat(1560));
							}

							var entity = cell.Entity;
							if (entity != null)
							{
								// The cell stores only an entity Id. Its display name and colour
								// are looked up in EntityLibrary.
								EntityDefinition definition = EntityLibrary.Find(entity.Id);
								_spriteBatch.DrawString(NameFont, definition.Name, new Vector2((x * EmbeddedData.ReadInt(1564) - TopLeftMapPixel.X) * MainCamera.Zoom, (y * EmbeddedData.ReadInt(1568) - TopLeftMapPixel.Y) * MainCamera.Zoom), GetEntityColor(definition), EmbeddedData.ReadFloat(1572), Vector2.Zero, EmbeddedData.ReadFloat(1576) * MainCamera.Zoom, SpriteEffects.None, EmbeddedData.ReadFloat(1584));
							}
						}
					}
				}
			}

			if (_editorForm.Map != null)
			{
				// Glow and shadow are laid over the tiles only when a map exists. Their targets
				// are refreshed at the top of every Draw.
				_spriteBatch.Draw(_glowRenderTarget, Vector2.Zero, Color.White);
				_spriteBatch.Draw(_shadowRenderTarget, Vector2.Zero, Color.White);
			}

			if (_editorForm.Map != null)
			{
				if (_editorForm.ShowGridCheckBox.Checked)
				{
					DrawGridLines();
				}
				// The border and the selector are drawn whether or not the grid is shown.
				DrawMapBorder();
				DrawSelector();
			}

			// Windows are queued last, inside the same batch.
			_windowManager.DrawWindows(_spriteBatch);

			_spriteBatch.End();

			base.Draw(gameTime);
		}

		/// <summary>
		/// Walks the brush rectangle that starts at the given tile, checking one target: the chosen
		/// graphics layer, the collision tile or the entity, as the brush radio buttons select. It
		/// returns an embedded flag at the first occupied cell or at the first cell past the map
		/// edge. If every cell is empty, it returns the final embedded flag.
		/// </summary>
		private bool IsAreaOccupied(Vector2 tile)
		{
			float width, height, startX, startY;
			System.Drawing.Point brushSize = _editorForm.BrushSize;
			(width, height) = new Vector2(brushSize.X, brushSize.Y);
			(startX, startY) = tile;

			for (int x = (int)startX; x < startX + width; x += EmbeddedData.ReadInt(1624))
			{
				for (int y = (int)startY; y < startY + height; y += EmbeddedData.ReadInt(1620))
				{
					// Only the far edges are tested here. A cell beyond the map width or height
					// ends the check at once.
					if (x < _editorForm.Map.Width && y < _editorForm.Map.Height)
					{
						if (_editorForm.BrushWindow.TilesRadioButton.Checked)
						{
							int layer = _editorForm.BrushWindow.LayerComboBox.SelectedIndex;
							if (_editorForm.BrushWindow.GraphicsRadioButton.Checked)
							{
								if (_editorForm.Map.Tiles[x][y].Layers[layer] <= EmbeddedData.ReadInt(1596))
								{
									continue;
								}
								return EmbeddedData.ReadInt(1600) != 0;
							}
							if (_editorForm.Map.Tiles[x][y].CollisionTile <= EmbeddedData.ReadInt(1604))
							{
								continue;
							}
							return EmbeddedData.ReadInt(1608) != 0;
						}
						if (_editorForm.Map.Tiles[x][y].Entity == null)
						{
							continue;
						}
						return EmbeddedData.ReadInt(1612) != 0;
					}
					return EmbeddedData.ReadInt(1616) != 0;
				}
			}
			return EmbeddedData.ReadInt(1628) != 0;
		}

		private void OnVisibilityToggled(object sender, bool visible)
		{
			ConfigStore.Config.ShowBackground = visible;
			ConfigStore.Config.ShowForeground = visible;
			ConfigStore.Config.ShowOverlay = visible;
		}

		private void OnToolChanged(object sender, int tool)
		{
			ConfigStore.Config.SelectedTool = tool;
		}

		private void OnSnapToGridCheckedChanged(object sender, EventArgs e)
		{
			ConfigStore.Config.SnapToGrid = _editorForm.SnapToGridCheckBox.Checked;
		}

		private void OnExitRequested(object sender, EventArgs e)
		{
			GameForm.Close();
		}

		private void OnMapLoaded(object sender, EventArgs e)
		{
			UpdateTileView();
		}

		private void OnOverlayCheckedChanged(object sender, EventArgs e)
		{
			// Stores either the checkbox state or its inverse, depending on the embedded flag it
			// is compared with. OnForegroundCheckedChanged and OnBackgroundCheckedChanged below
			// work the same way.
			ConfigStore.Config.ShowOverlay = _editorForm.OverlayCheckBox.Checked == (EmbeddedData.ReadInt(1632) != 0);
		}

		private void OnForegroundCheckedChanged(object sender, EventArgs e)
		{
			ConfigStore.Config.ShowForeground = _editorForm.ForegroundCheckBox.Checked == (EmbeddedData.ReadInt(1636) != 0);
		}

		private void OnBackgroundCheckedChanged(object sender, EventArgs e)
		{
			ConfigStore.Config.ShowBackground = _editorForm.BackgroundCheckBox.Checked == (EmbeddedData.ReadInt(1640) != 0);
		}

		private void OnShowGridCheckedChanged(object sender, EventArgs e)
		{
			ConfigStore.Config.ShowGrid = _editorForm.ShowGridCheckBox.Checked;
		}

		private void OnShowGridMenuItemClick(object sender, EventArgs e)
		{
			ConfigStore.Config.ShowGrid = _editorForm.ShowGridCheckBox.Checked;
		}

		private static void OnLayersWindowLocationChanged(object sender, EventArgs e)
		{
			Form window = (Form)sender;
			// Windows reports a minimized form at an offscreen position, commonly (-32000,
			// -32000). Saving it would reopen the window out of sight on the next start. The same
			// guard appears in each location handler below.
			if (window.WindowState != FormWindowState.Minimized)
			{
				ConfigStore.Config.LayersWindowLocation = new Vector2(window.Location.X, window.Location.Y);
			}
		}

		/// <summary>
		/// Size is saved unless the window is minimized. Initialize applies it back only when it is
		/// not empty.
		/// </summary>
		private static void OnPropertiesWindowSizeChanged(object sender, EventArgs e)
		{
			Form window = (Form)sender;
			if (window.WindowState != FormWindowState.Minimized)
				ConfigStore.Config.PropertiesWindowSize = new Vector2(window.Size.Width, window.Size.Height);
		}

		private static void OnPropertiesWindowLocationChanged(object sender, EventArgs e)
		{
			Form window = (Form)sender;
			if (window.WindowState != FormWindowState.Minimized)
			{
				ConfigStore.Config.PropertiesWindowLocation = new Vector2(window.Location.X, window.Location.Y);
			}
		}

		private static void OnBrushWindowLocationChanged(object sender, EventArgs e)
		{
			Form window = (Form)sender;
			if (window.WindowState != FormWindowState.Minimized)
			{
				ConfigStore.Config.BrushWindowLocation = new Vector2(window.Location.X, window.Location.Y);
			}
		}

		private static void OnTilesWindowLocationChanged(object sender, EventArgs e)
		{
			Form window = (Form)sender;
			if (window.WindowState != FormWindowState.Minimized)
			{
				ConfigStore.Config.TilesWindowLocation = new Vector2(window.Location.X, window.Location.Y);
			}
		}

		private static void OnEditorLocationChanged(object sender, EventArgs e)
		{
			Form window = (Form)sender;
			if (window.WindowState != FormWindowState.Minimized)
			{
				ConfigStore.Config.EditorLocation = new Vector2(window.Location.X, window.Location.Y);
			}
		}

		private Color GetEntityColor(EntityDefinition definition)
		{
			var color = definition.Color;
			// Rebuilds the colour from red, green and blue only. This Color constructor sets alpha
			// to 255, so entity names are always drawn opaque.
			return new Color(color.R, color.G, color.B);
		}

		public static void InitializeCamera()
		{
			// Public and static: it replaces the shared camera that Draw, Update and the
			// coordinate helpers all read.
			MainCamera = new Camera2D(EmbeddedData.ReadFloat(1664));
		}

		private void CreateSpriteRenderer()
		{
			_spriteRenderer = new SpriteRenderer(GraphicsDevice, _characters, _tileSet);
		}

		private void CreateWindowManager()
		{
			// Needs MainFont, so it is only valid after LoadContent has loaded the fonts.
			_windowManager = new WindowManager(GraphicsDevice, _input, MainFont, Content);
		}

		private void OnGameFormLocationChanged(object sender, EventArgs e)
		{
			// Minimizing or restoring the game window moves it, which raises LocationChanged.
			// Copying its WindowState makes every tool window minimize and restore with it.
			_editorForm.WindowState = GameForm.WindowState;
			_editorForm.TilesWindow.WindowState = GameForm.WindowState;
			_editorForm.BrushWindow.WindowState = GameForm.WindowState;
			_editorForm.PropertiesWindow.WindowState = GameForm.WindowState;
			_editorForm.LayersWindow.WindowState = GameForm.WindowState;
		}

		protected override void UnloadContent()
		{
		}

		/// <summary>
		/// Called by the game loop before each Draw: input first, so the camera, the windows and
		/// the debug text all see this frame's input.
		/// </summary>
		protected override void Update(GameTime gameTime)
		{
			_input.Update();
			MainCamera.HandleMovement(_input);
			_windowManager.UpdateWindows(gameTime);
			UpdateDebugText(gameTime);
			_clock.AdvanceTime();
			base.Update(gameTime);
		}

		public void UpdateTileView()
		{
			// A new TileMapRenderer is built from the current map on each load. The TileSet is
			// created on the first load and only given a new texture after that. The sprite
			// renderer, built in Initialize with a null tile set, is then reconfigured.
			var renderer = new TileMapRenderer(_editorForm.Map, GraphicsDevice);
			if (_tileSet == null)
			{
				_tileSet = new TileSet(renderer, GraphicsDevice);
			}
			else
			{
				_tileSet.SetTexture(renderer);
			}
			_spriteRenderer.Configure(_characters, _tileSet);
		}

		// Write debug output
		private void UpdateDebugText(GameTime gameTime)
		{
			_messageLog.Clear();
			_messageLog.Add(StringResources.ReadString(1191));
			MouseState mouse = _input.CurrentMouseState;
			_messageLog.Add(string.Format(StringResources.ReadString(1216), mouse.X, mouse.Y));
			Vector2 mousePosition = _input.MousePosition;
			_messageLog.Add(string.Format(StringResources.ReadString(1265), mousePosition.X, mousePosition.Y));
			_messageLog.Add(StringResources.ReadString(1332) + ToTileCoordinates(_input.MousePosition).X + (StringResources.ReadString(1403) + ToTileCoordinates(_input.MousePosition).Y));
			_messageLog.Add(StringResources.ReadString(1410) + _input.GetActiveHelpText());
			_messageLog.Add(string.Empty);
			_messageLog.Add(StringResources.ReadString(1437));
			_messageLog.Add(string.Format(StringResources.ReadString(1462), MainCamera.Position.X, MainCamera.Position.Y));
			if (_tileSet != null)
			{
				// Only after a map load has created _tileSet. Before that, this line is left out
				// of the debug text.
				_messageLog.Add(StringResources.ReadString(1499) + _tileSet.GetTileCenter(_tileSet.GetHoveredIndex()).X + (StringResources.ReadString(1403) + _tileSet.GetTileCenter(_tileSet.GetHoveredIndex()).Y));
			}
			_messageLog.Add(StringResources.ReadString(1582) + MainCamera.Zoom);
			_messageLog.Add(string.Empty);
			_messageLog.Add(StringResources.ReadString(1603));
			_messageLog.Add(string.Format(StringResources.ReadString(1650), TopLeftMapPixel.X, TopLeftMapPixel.Y));
			_messageLog.Add(string.Empty);
			_messageLog.Add(StringResources.ReadString(1707));
			TimeSpan totalTime = gameTime.TotalGameTime;
			// Minutes are unpadded. Seconds and milliseconds are left-padded to widths, with a
			// fill character, read from EmbeddedData.
			_messageLog.Add(string.Format(StringResources.ReadString(1748),
				(int)totalTime.TotalMinutes,
				totalTime.Seconds.ToString().PadLeft(EmbeddedData.ReadInt(1668), (char)EmbeddedData.ReadInt(1672)),
				totalTime.Milliseconds.ToString().PadLeft(EmbeddedData.ReadInt(1676), (char)EmbeddedData.ReadInt(1680))));
			_messageLog.Add(StringResources.ReadString(1803) + (int)gameTime.TotalGameTime.TotalMilliseconds);
			_messageLog.Add(string.Empty);
			_messageLog.Add(StringResources.ReadString(1864));
			_messageLog.Add(StringResources.ReadString(1903) + _frameRate);
			_messageLog.Add(StringResources.ReadString(1920) + DateTime.Now.ToString().Substring(EmbeddedData.ReadInt(1684), EmbeddedData.ReadInt(1688)));
			_messageLog.Add(StringResources.ReadString(1945) + GameClock.VerticalSync);
		}

		public void CloseForm()
		{
			GameForm.Close();
		}

		/// <summary>
		/// Gives keyboard input back to the game window.
		/// </summary>
		public void ReturnFocus()
		{
			// Does nothing when the game window is not a Form.
			GameForm?.Activate();
		}

		public static Vector2 ToTileCoordinates(Vector2 position)
		{
			var tile = new Vector2();
			// Floor, unlike an int cast, maps negative positions to negative tiles. For example, a
			// ratio of -0.25 gives tile -1 and 2.75 gives tile 2.
			tile.X = (float)Math.Floor(position.X / EmbeddedData.ReadFloat(1692));
			tile.Y = (float)Math.Floor(position.Y / EmbeddedData.ReadFloat(1696));
			return tile;
		}

		private void DrawLine(Vector2 start, Vector2 end, Color? color = null)
		{
			// Stretches the blank texture to the line's length and rotates it about the start
			// point, since the origin is zero. For example, start (0, 0) and end (0, 10) give
			// length 10 and angle atan2(10, 0) = pi/2, so the strip runs downward. Coordinates are
			// cut to ints by the Rectangle.
			Vector2 edge = end - start;
			float angle = (float)Math.Atan2(edge.Y, edge.X);
			_spriteBatch.Draw(
				_blankTile,
				new Rectangle((int)start.X, (int)start.Y, (int)edge.Length(), EmbeddedData.ReadInt(1700)),
				null,
				color ?? Color.White,
				angle,
				Vector2.Zero,
				SpriteEffects.None,
				EmbeddedData.ReadFloat(1708));
		}

		// Draw the brush selector under the mouse
		private void DrawSelector()
		{
			Vector2 size = default;
			if (_editorForm.Map != null)
			{
				// The selector is drawn only while the game window has focus, so it does not
				// linger while a tool window is in use. A game window that is not a Form is
				// taken as focused.
				if (GameForm == null || GameForm.Focused)
				{
					if (IsMouseOverMap())
					{
						System.Drawing.Point brushSize = _editorForm.BrushSize;
						size = new Vector2(brushSize.X, brushSize.Y);
						Vector2 tile = ToTileCoordinates(_input.MousePosition);
						Color color = _selectorColor;
						// A cell that is occupied or past the map edge switches the colour to
						// _blockedColor. An empty cell sets isBlocked to an embedded flag. If
						// isBlocked ends true, _emptyColor replaces whatever colour the loop
						// chose.
						bool isBlocked = EmbeddedData.ReadInt(1712) != 0;

						for (int x = (int)tile.X; x < tile.X + size.X; x += EmbeddedData.ReadInt(1740))
						{
							for (int y = (int)tile.Y; y < tile.Y + size.Y; y += EmbeddedData.ReadInt(1736))
							{
								if (x < _editorForm.Map.Width && y < _editorForm.Map.Height)
								{
									// The same three targets as IsAreaOccupied are checked: the
									// graphics layer, the collision tile or the entity.
									if (_editorForm.BrushWindow.TilesRadioButton.Checked)
									{
										int layer = _editorForm.BrushWindow.LayerComboBox.SelectedIndex;
										if (_editorForm.BrushWindow.GraphicsRadioButton.Checked)
										{
											if (_editorForm.Map.Tiles[x][y].Layers[layer] > EmbeddedData.ReadInt(1716))
											{
												color = _blockedColor;
												continue;
											}
											isBlocked = EmbeddedData.ReadInt(1720) != 0;
											continue;
										}
										if (_editorForm.Map.Tiles[x][y].CollisionTile > EmbeddedData.ReadInt(1724))
										{
											color = _blockedColor;
											continue;
										}
										isBlocked = EmbeddedData.ReadInt(1728) != 0;
										continue;
									}
									if (_editorForm.Map.Tiles[x][y].Entity != null)
									{
										color = _blockedColor;
										continue;
									}
									isBlocked = EmbeddedData.ReadInt(1732) != 0;
									continue;
								}
								color = _blockedColor;
							}
						}

						if (isBlocked)
						{
							color = _emptyColor;
						}

						// Outlines the brush rectangle from the hovered tile to tile plus brush
						// size. It uses the same (map pixel - TopLeftMapPixel) times Zoom
						// transform as the tiles, so it stays aligned while scrolling and zooming.
						var leftStart = new Vector2((tile.X * EmbeddedData.ReadFloat(1744) - TopLeftMapPixel.X) * MainCamera.Zoom, (tile.Y * EmbeddedData.ReadFloat(1748) - TopLeftMapPixel.Y) * MainCamera.Zoom);
						DrawLine(leftStart, new Vector2((tile.X * EmbeddedData.ReadFloat(1752) - TopLeftMapPixel.X) * MainCamera.Zoom, ((tile.Y + size.Y) * EmbeddedData.ReadFloat(1756) - TopLeftMapPixel.Y) * MainCamera.Zoom), color);

						var rightStart = new Vector2(((tile.X + size.X) * EmbeddedData.ReadFloat(1760) - TopLeftMapPixel.X) * MainCamera.Zoom, (tile.Y * EmbeddedData.ReadFloat(1764) - TopLeftMapPixel.Y) * MainCamera.Zoom);
						DrawLine(rightStart, new Vector2(((tile.X + size.X) * EmbeddedData.ReadFloat(1768) - TopLeftMapPixel.X) * MainCamera.Zoom, ((tile.Y + size.Y) * EmbeddedData.ReadFloat(1772) - TopLeftMapPixel.Y) * MainCamera.Zoom), color);

						var topStart = new Vector2((tile.X * EmbeddedData.ReadFloat(1776) - TopLeftMapPixel.X) * MainCamera.Zoom, (tile.Y * EmbeddedData.ReadFloat(1780) - TopLeftMapPixel.Y) * MainCamera.Zoom);
						DrawLine(topStart, new Vector2(((tile.X + size.X) * EmbeddedData.ReadFloat(1784) - TopLeftMapPixel.X) * MainCamera.Zoom, (tile.Y * EmbeddedData.ReadFloat(1788) - TopLeftMapPixel.Y) * MainCamera.Zoom), color);

						var bottomStart = new Vector2((tile.X * EmbeddedData.ReadFloat(1792) - TopLeftMapPixel.X) * MainCamera.Zoom, ((tile.Y + size.Y) * EmbeddedData.ReadFloat(1796) - TopLeftMapPixel.Y) * MainCamera.Zoom);
						DrawLine(bottomStart, new Vector2(((tile.X + size.X) * EmbeddedData.ReadFloat(1800) - TopLeftMapPixel.X) * MainCamera.Zoom, ((tile.Y + size.Y) * EmbeddedData.ReadFloat(1804) - TopLeftMapPixel.Y) * MainCamera.Zoom), color);
					}
				}
			}
		}

		// Draw the map border
		private void DrawMapBorder()
		{
			// Outlines the whole map in _gridColor. The zoom is applied to each term separately,
			// and the results line up with the tile transform wherever the terms match.
			int width = _editorForm.Map.Width;
			int height = _editorForm.Map.Height;

			var leftStart = new Vector2(EmbeddedData.ReadFloat(1808) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, EmbeddedData.ReadFloat(1812) - TopLeftMapPixel.Y * MainCamera.Zoom);
			DrawLine(leftStart, new Vector2(EmbeddedData.ReadFloat(1816) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, height * EmbeddedData.ReadInt(1820) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom), _gridColor);

			var rightStart = new Vector2(width * EmbeddedData.ReadInt(1824) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, EmbeddedData.ReadFloat(1828) - TopLeftMapPixel.Y * MainCamera.Zoom);
			DrawLine(rightStart, new Vector2(width * EmbeddedData.ReadInt(1832) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, height * EmbeddedData.ReadInt(1836) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom), _gridColor);

			var topStart = new Vector2(EmbeddedData.ReadFloat(1840) - TopLeftMapPixel.X * MainCamera.Zoom, EmbeddedData.ReadFloat(1844) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom);
			DrawLine(topStart, new Vector2(width * EmbeddedData.ReadInt(1848) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, EmbeddedData.ReadFloat(1852) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom), _gridColor);

			var bottomStart = new Vector2(EmbeddedData.ReadFloat(1856) - TopLeftMapPixel.X * MainCamera.Zoom, height * EmbeddedData.ReadInt(1860) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom);
			DrawLine(bottomStart, new Vector2(width * EmbeddedData.ReadInt(1864) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, height * EmbeddedData.ReadInt(1868) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom), _gridColor);
		}

		// Draw Grid Lines
		private void DrawGridLines()
		{
			int width = _editorForm.Map.Width;
			int height = _editorForm.Map.Height;

			// One vertical line per column start and one horizontal line per row start, each
			// spanning the whole map. Both loops stop before width and height, so the far edges
			// are drawn by DrawMapBorder.
			for (int x = EmbeddedData.ReadInt(1872); x < width; x += EmbeddedData.ReadInt(1892))
			{
				var start = new Vector2(x * EmbeddedData.ReadInt(1876) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, EmbeddedData.ReadFloat(1880) - TopLeftMapPixel.Y * MainCamera.Zoom);
				DrawLine(start, new Vector2(x * EmbeddedData.ReadInt(1884) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, height * EmbeddedData.ReadInt(1888) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom), _gridColor);
			}

			for (int y = EmbeddedData.ReadInt(1896); y < height; y += EmbeddedData.ReadInt(1916))
			{
				var start = new Vector2(EmbeddedData.ReadFloat(1900) - TopLeftMapPixel.X * MainCamera.Zoom, y * EmbeddedData.ReadInt(1904) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom);
				DrawLine(start, new Vector2(width * EmbeddedData.ReadInt(1908) * MainCamera.Zoom - TopLeftMapPixel.X * MainCamera.Zoom, y * EmbeddedData.ReadInt(1912) * MainCamera.Zoom - TopLeftMapPixel.Y * MainCamera.Zoom), _gridColor);
			}
		}

		private bool IsMouseOverMap()
		{
			Vector2 tile = ToTileCoordinates(_input.MousePosition);
			var bounds = new Rectangle(EmbeddedData.ReadInt(1920), EmbeddedData.ReadInt(1924), _editorForm.Map.Width, _editorForm.Map.Height);
			// Rectangle.Contains includes the left and top edges but excludes the right and
			// bottom. A tile x equal to the rectangle's left plus the map width counts as outside.
			return bounds.Contains(tile);
		}

		private void OnGameFormDisposed(object sender, EventArgs e)
		{
			GameForm.Close();
		}
	}
}
