/*
 * A clickable widget that draws its texture stretched to its bounds and can draw a text label on
 * top. Both faded by the parent's opacity. Each constructor decides from EmbeddedData whether the
 * texture is used and wires the widget's click and hover events to the matching callbacks on
 * handlers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace App
{
    internal sealed class TextButton : Widget
    {
        private string _text;
        private StyledText _buttonUiText;

        private readonly SpriteFont _spriteFont;

        public TextButton(UiElement parent, int width, int height, Vector2 position, string text, Texture2D texture = null, string title = "")
            : base(parent, width, height, position, texture, title)
        {
            // The font comes from the grandparent element, so Parent.Parent must be set before
            // this constructor runs.
            this.ButtonUiText = new StyledText(text, Parent.Parent.Font);

            _text = this.ButtonUiText.Text;
            // The font is captured once here, so replacing ButtonUiText later does not change the
            // font Draw uses.
            _spriteFont = this.ButtonUiText.Font;
            
            UseTexture = EmbeddedData.ReadInt(3308) != 0;
            
            Click += OnClicked;
            MouseEntered += Hover;
            MouseLeft += NotHover;
        }

        /// <summary>
        /// The size comes from the texture, so the texture must not be null.
        /// </summary>
        public TextButton(UiElement parent, Texture2D texture, Vector2 position, StyledText buttonUiText, string title = "")
            : base(parent, texture.Width, texture.Height, position, texture, title)
        {
            this.ButtonUiText = buttonUiText;
            
            _text = buttonUiText.Text;
            _spriteFont = buttonUiText.Font;
            UseTexture = EmbeddedData.ReadInt(3312) != 0;
            
            Click += OnClicked;
            MouseEntered += Hover;
            MouseLeft += NotHover;
        }
        
        public string Text
        {
            get => _text;
            // Keeps the cached text and the styled text in step, since Draw reads
            // ButtonUiText.Text.
            set
            {
                _text = value;
                ButtonUiText.Text = _text;
            }
        }

        protected StyledText ButtonUiText
        {
            get => _buttonUiText;
            set => _buttonUiText = value;
        }

        private SpriteFont SpriteFont => _spriteFont;

        public bool UseTexture { get; set; }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, new Rectangle((int)Position.X, (int)Position.Y, Width, Height), Color * Parent.Opacity);

            // The label is drawn only when the text is non-empty and the texture width is within a
            // limit read from EmbeddedData.
            if (ButtonUiText.Text != string.Empty)
            {
                if (Texture.Width <= EmbeddedData.ReadInt(3296))
                {
                    // The label's offset is the button size divided by values read from
                    // EmbeddedData, minus the measured text size.
                    spriteBatch.DrawString(SpriteFont, ButtonUiText.Text, new Vector2((int)Position.X + (Width / EmbeddedData.ReadInt(3300) - ButtonUiText.MeasureText().X), (int)Position.Y + (Height / EmbeddedData.ReadInt(3304) - ButtonUiText.MeasureText().Y)), ButtonUiText.Color * Parent.Opacity);
                }
            }
        }

        private void Hover(object sender, EventArgs e)
        {
            handlers.Hovered.Invoke();
        }

        private void OnClicked(object sender, EventArgs e)
        {
            handlers.Clicked.Invoke();
        }

        private void NotHover(object sender, EventArgs e)
        {
            handlers.Unhovered.Invoke();
        }

    }
}
