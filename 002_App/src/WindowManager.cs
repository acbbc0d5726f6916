/*
 * Keeps the list of top-level windows. Each update it runs click and then hover checks on every
 * window's direct children, visible or not. Drawing skips windows whose Visible flag is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
    internal sealed class WindowManager
    {
        internal GraphicsDevice GraphicsDevice { get; set; }
        public List<UiElement> Windows { get; set; }
        internal SpriteFont Font { get; set; }
        protected InputState input;

        protected ContentManager content;
        public WindowManager(GraphicsDevice _graphicsDevice, InputState input, SpriteFont font, ContentManager content)
        {
            GraphicsDevice = _graphicsDevice;
            this.input = input;
            Font = font;
            this.content = content;
            Windows = new List<UiElement>();
        }

        public void UpdateWindows(GameTime gameTime)
        {
            foreach (UiElement window in Windows)
            {
                foreach (var widget in window.children)
                {
                    // Click is tested before hover for each widget, in list order.
                    widget.TryClick(input);
                    widget.UpdateHover(input);
                }
            }
            
        }

        public void DrawWindows(SpriteBatch spriteBatch)
        {
            foreach (var window in Windows)
            {
                if (window.Visible)
                    window.Draw(spriteBatch);
            }
        }
        public UiElement FindWindow(string title)
        {
            // This is a case-sensitive match on Tag. It returns the first match, or null when none
            // matches.
            return Windows.FirstOrDefault(w => string.Equals(w.Tag, title));
        }

    }
}
