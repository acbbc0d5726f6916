using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
	/// <summary>
	/// A widget for an entity; clicking one selects it and clears its siblings (Widget.OnClick).
	/// </summary>
	internal sealed class EntityWidget : Widget
	{
		public EntityWidget(UiElement parent, int width, int height, Vector2 position, Texture2D texture = null, string tag = "")
			: base(parent, width, height, position, texture, tag)
		{
		}

		public bool Selected { get; set; }
	}
}
