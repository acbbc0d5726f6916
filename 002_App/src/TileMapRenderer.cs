/*
 * Pre-renders a tile map into two full-map images, a ground layer and a fringe layer, at 32 pixels
 * per tile. The constructor sizes both render targets from the map and fills them by calling
 * RenderGround and then RenderFringe. Each render pass looks up every non-zero tile value in the
 * tileset textures from Core and copies a 32x32 cell of that tileset to the tile's position. The
 * device's target is switched to the layer while drawing and reset to the back buffer afterwards.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
	public sealed class TileMapRenderer
	{
		/// <summary>
		/// Never null after construction, because a missing map is replaced by an empty 100x100
		/// one.
		/// </summary>
		private readonly TileMap _mapData;
		GraphicsDevice _graphicsDevice;
		private readonly Texture2D _groundTexture;
		private readonly Texture2D _fringeTexture;

		private RenderTarget2D _groundRenderTarget;
		private RenderTarget2D _fringeRenderTarget;

		public TileMapRenderer(TileMap mapData, GraphicsDevice graphicsDevice)
		{
			if (mapData == null)
				_mapData = new TileMap(100, 100);
			else
				_mapData = mapData;

			// The device must be set before the targets are created below, since both allocations
			// and both render passes read it.
			GraphicsDevice = graphicsDevice;

			// A 100x100 map gives 3200x3200-pixel targets.
			int widthInPixels = (MapData?.Width).GetValueOrDefault() * 32;
			int heightInPixels = (MapData?.Height).GetValueOrDefault() * 32;

			_groundRenderTarget = new RenderTarget2D(GraphicsDevice, widthInPixels, heightInPixels);
			_fringeRenderTarget = new RenderTarget2D(GraphicsDevice, widthInPixels, heightInPixels);
			// These fields keep the targets returned here; a later render call that reallocates
			// returns a new target without updating them.
			_groundTexture = RenderGround();
			_fringeTexture = RenderFringe();
		}

		public TileMap MapData => _mapData;

		public GraphicsDevice GraphicsDevice
		{
			get => _graphicsDevice;
			set => _graphicsDevice = value;
		}

		public Texture2D GroundTexture => _groundTexture;
		public Texture2D FringeTexture => _fringeTexture;

		public string GroundTextureName => _mapData.GroundTextureName;
		public string FringeTextureName => _mapData.FringeTextureName;
		public string GroundColorTextureName => _mapData.GroundColorTextureName;
		public string FringeColorTextureName => _mapData.FringeColorTextureName;
		public string MapName => _mapData.Name;

		/// <summary>
		/// Redraws every ground entry of every tile into the ground target and returns that target.
		/// </summary>
		public RenderTarget2D RenderGround()
		{
			int widthInPixels = (MapData?.Width ?? 100) * 32;
			int heightInPixels = (MapData?.Height ?? 100) * 32;

			// The target is recreated only when the map's pixel size no longer matches, so
			// same-size redraws reuse it.
			if (_groundRenderTarget.Width != widthInPixels || _groundRenderTarget.Height != heightInPixels)
			{
				_groundRenderTarget = new RenderTarget2D(GraphicsDevice, widthInPixels, heightInPixels);
			}

			if (MapData != null)
			{
				SpriteBatch mapBatch = new SpriteBatch(GraphicsDevice);

				GraphicsDevice.SetRenderTarget(_groundRenderTarget);
				// Ground pixels with no tile drawn stay opaque black.
				GraphicsDevice.Clear(Color.Black);
				mapBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, Matrix.Identity);

				for (int i = 0; i < MapData.Width; i++)
				{
					for (int j = 0; j < MapData.Height; j++)
					{
						// Reads entries 1, 5, 9 up to 29, eight per tile; with deferred sorting
						// they are drawn in this order, so later entries cover earlier ones.
						for (int k = 1; k < 32; k += 4)
						{
							int value = MapData.Tiles[i][j].GroundValues[k];
							if (value > 0)
							{
								Texture2D TilesetTexture = MapContentTextureHelper.GetTextureFromId(Core.Content, ByteHelper.GetTilesetIdFromValue(MapData.Tiles[i][j].GroundTextureIds[k], Core.Tilesets));
								int textureNum = ByteHelper.GetTilesetPortionFromValue(value, TilesetTexture.Width);
								int textureNumY = ByteHelper.GetTilesetPortionYFromValue(value, TilesetTexture.Width);

								// For example, portion 3 and row 2 select the cell at (96, 64),
								// and tile (4, 7) lands at (128, 224).
								Rectangle sourceRect = new Rectangle(textureNum * 32, textureNumY * 32, 32, 32);

								mapBatch.Draw(TilesetTexture, new Vector2(i * 32, j * 32), sourceRect, Color.White);
							}
						}
					}
				}

				mapBatch.End();
				mapBatch.Dispose();
				// The device is switched back to the back buffer after drawing, so rendering
				// continues there and not into this layer.
				GraphicsDevice.SetRenderTarget(null);
			}

			return _groundRenderTarget;
		}

		/// <summary>
		/// Draws one fringe value per tile into the fringe target, in the same way as the ground
		/// pass.
		/// </summary>
		public RenderTarget2D RenderFringe()
		{
			int widthInPixels = (MapData?.Width ?? 120) * 32;
			int heightInPixels = (MapData?.Height ?? 120) * 32;

			if (_fringeRenderTarget.Width != widthInPixels || _fringeRenderTarget.Height != heightInPixels)
			{
				_fringeRenderTarget = new RenderTarget2D(GraphicsDevice, widthInPixels, heightInPixels);
			}

			if (MapData != null)
			{
				SpriteBatch mapBatch = new SpriteBatch(GraphicsDevice);

				GraphicsDevice.SetRenderTarget(_fringeRenderTarget);
				// Pixels where no fringe tile is drawn stay fully transparent.
				GraphicsDevice.Clear(Color.Transparent);
				mapBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, Matrix.Identity);

				for (int i = 0; i < MapData.Width; i++)
				{
					for (int j = 0; j < MapData.Height; j++)
					{
						int value = MapData.Tiles[i][j].FringeValue;
						if (value > 0)
						{
							Texture2D TilesetTexture = MapContentTextureHelper.GetTextureFromId(Core.Content, ByteHelper.GetTilesetIdFromValue(MapData.Tiles[i][j].FringeTextureId, Core.Tilesets));
							int textureNum = ByteHelper.GetTilesetPortionFromValue(value, TilesetTexture.Width);
							int textureNumY = ByteHelper.GetTilesetPortionYFromValue(value, TilesetTexture.Width);

							Rectangle sourceRect = new Rectangle(textureNum * 32, textureNumY * 32, 32, 32);

							mapBatch.Draw(TilesetTexture, new Vector2(i * 32, j * 32), sourceRect, Color.White);
						}
					}
				}

				mapBatch.End();
				mapBatch.Dispose();
				GraphicsDevice.SetRenderTarget(null);
			}

			return _fringeRenderTarget;
		}
	}
}
