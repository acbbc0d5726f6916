/*
 * Widget subclass that passes a supplied texture to the base constructor; its Draw override is
 * empty, so it renders nothing itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace App {
    internal sealed class TexturedWidget : Widget {
        public TexturedWidget(
            UiElement parent,
            int width,
            int height,
            Texture2D texture,
            Vector2 position,
            string tag = "") : base(parent, width, height, position, texture, tag) {
        }

        public override void Draw(SpriteBatch spriteBatch) {
        }
    }
}
