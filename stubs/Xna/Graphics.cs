// A stand-in for XNA's graphics types. A renderer is not rebuilt: GraphicsDevice and SpriteBatch
// draw nothing. Texture2D keeps its pixels and decodes images with System.Drawing, and SpriteFont
// measures text with System.Drawing.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
	public enum GraphicsProfile
	{
		HiDef
	}

	public enum Blend
	{
	}

	public enum BlendFunction
	{
	}

	public enum SpriteSortMode
	{
		Deferred,
		BackToFront
	}

	public enum SpriteEffects
	{
		None
	}

	public class BlendState : IDisposable
	{
		public static BlendState AlphaBlend { get; } = new BlendState();

		public BlendFunction AlphaBlendFunction { get; set; }
		public BlendFunction ColorBlendFunction { get; set; }
		public Blend AlphaSourceBlend { get; set; }
		public Blend AlphaDestinationBlend { get; set; }
		public Blend ColorSourceBlend { get; set; }

		public void Dispose()
		{
		}
	}

	public class SamplerState
	{
		public static SamplerState PointClamp { get; } = new SamplerState();
	}

	public class DepthStencilState
	{
	}

	public class RasterizerState
	{
	}

	public class Effect
	{
	}

	public class GraphicsDevice
	{
		internal GraphicsDevice()
		{
		}

		/// <summary>
		/// Unlike XNA, this stub redirects nothing: drawing is never captured into the render
		/// target, and its pixels stay unchanged.
		/// </summary>
		public void SetRenderTarget(RenderTarget2D renderTarget)
		{
		}

		public void Clear(Color color)
		{
		}
	}

	public class Texture2D
	{
		private Color[] pixels;

		/// <summary>
		/// Unlike XNA, which throws ArgumentNullException for a null device, this stub accepts one,
		/// and the content loader here passes null.
		/// </summary>
		public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }

		public string Name { get; set; }

		/// <summary>
		/// The array must hold exactly width times height elements.
		/// </summary>
		public void SetData<T>(T[] data) where T : struct
		{
			if (data.Length != Width * Height)
				throw new ArgumentException("The array must hold width times height elements.", nameof(data));
			pixels = new Color[data.Length];
			Array.Copy(data, pixels, data.Length);
		}

		public void GetData<T>(T[] data) where T : struct
		{
			Array.Copy(pixels ?? new Color[Width * Height], data, data.Length);
		}

		public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream)
		{
			using (var bitmap = new Bitmap(stream))
			{
				var texture = new Texture2D(graphicsDevice, bitmap.Width, bitmap.Height) { pixels = new Color[bitmap.Width * bitmap.Height] };
				for (int i = 0; i < texture.pixels.Length; i++)
				{
					System.Drawing.Color pixel = bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width);
					texture.pixels[i] = new Color(pixel.R, pixel.G, pixel.B, pixel.A);
				}
				return texture;
			}
		}
	}

	public class RenderTarget2D : Texture2D
	{
		public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height) : base(graphicsDevice, width, height)
		{
		}
	}

	public class SpriteFont
	{
		private static readonly System.Drawing.Graphics measurer = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));
		private readonly Font font;

		internal SpriteFont(Font font)
		{
			this.font = font;
		}

		public Vector2 MeasureString(string text)
		{
			SizeF size = measurer.MeasureString(text, font);
			return new Vector2(size.Width, size.Height);
		}
	}

	public class SpriteBatch : IDisposable
	{
		public SpriteBatch(GraphicsDevice graphicsDevice)
		{
		}

		/// <summary>
		/// Begin, End and every Draw are empty here: nothing is drawn, and unlike XNA, drawing
		/// outside Begin and End does not throw.
		/// </summary>
		public void Begin(SpriteSortMode sortMode, BlendState blendState, SamplerState samplerState, DepthStencilState depthStencilState, RasterizerState rasterizerState, Effect effect, Matrix? transformMatrix)
		{
		}

		public void End()
		{
		}

		public void Draw(Texture2D texture, Vector2 position, Color color)
		{
		}

		public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
		{
		}

		public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color)
		{
		}

		public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
		{
		}

		public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
		{
		}

		public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
		{
		}

		public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
		{
		}

		public void Dispose()
		{
		}
	}
}
