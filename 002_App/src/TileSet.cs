using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace App
{
	/// <summary>
	/// Draws a map renderer's ground texture under the characters and its fringe texture over them,
	/// in map pixels (the sprite renderer's batch carries the camera transform).
	/// </summary>
	internal sealed class TileSet
	{
		private TileMapRenderer renderer;

		public TileSet(TileMapRenderer renderer, GraphicsDevice graphicsDevice)
		{
			this.renderer = renderer;
		}

		public void SetTexture(TileMapRenderer renderer)
		{
			this.renderer = renderer;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			Draw(spriteBatch, false);
		}

		public void Draw(SpriteBatch spriteBatch, bool fringe)
		{
			spriteBatch.Draw(fringe ? renderer.FringeTexture : renderer.GroundTexture, Vector2.Zero, Color.White);
		}

		/// <summary>
		/// The index, counted row by row, of the 32-pixel cell under the mouse.
		/// </summary>
		public int GetHoveredIndex()
		{
			MouseState mouse = Mouse.GetState();
			Vector2 position = MainGame.MainCamera.ScreenToWorld(new Vector2(mouse.X, mouse.Y));
			return (int)(position.Y / 32) * renderer.MapData.Width + (int)(position.X / 32);
		}

		public Vector2 GetTileCenter(int index)
		{
			return new Vector2(index % renderer.MapData.Width * 32 + 16, index / renderer.MapData.Width * 32 + 16);
		}
	}
}
