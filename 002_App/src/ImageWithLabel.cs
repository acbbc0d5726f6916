/*
 * A widget that draws its texture behind a text label, both faded by the parent's alpha, with the
 * texture rectangle sized to the label's measured text rather than to the widget. The constructor
 * takes the string and font from a StyledText and subscribes to the widget's mouse enter and leave
 * events, which invoke the hovered and unhovered callbacks in handlers when those are set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace App
{
    internal sealed class ImageWithLabel : Widget
    {
        private string text;

        public ImageWithLabel(UiElement parent, int width, int height, Vector2 position, StyledText labelText, Texture2D texture = null, string name = "")
            : base(parent, width, height, position, texture, name)
        {
            LabelUiText = labelText;
            text = labelText.Text;
            SpriteFont = labelText.Font;
            // Clickability comes from an embedded integer, and any nonzero value enables it.
            IsClickable = EmbeddedData.ReadInt(3380) != 0;
            ShowBackground = false;
            MouseEntered += new WidgetEventHandler(OnMouseEntered);
            MouseLeft += new WidgetEventHandler(OnMouseLeft);
        }

        public string Text
        {
            get
            {
                return text;
            }
            // Writes both the field and LabelUiText.Text, so the getter and Draw, which reads
            // LabelUiText.Text, show the same string.
            set
            {
                text = value;
                LabelUiText.Text = text;
            }
        }

        public Vector2 TextSize
        {
            get
            {
                // Measures with the font on every call without scaling, so the texture rectangle
                // follows the current text.
                return new Vector2(LabelUiText.MeasureWidth(), LabelUiText.MeasureHeight());
            }
        }

        protected StyledText LabelUiText { get; set; }

        private SpriteFont SpriteFont { get; }

        public bool IsClickable { get; set; }

        public bool ShowBackground { get; set; }

        private Texture2D ImgTexture => Texture;

        private Vector2 Size => new Vector2(Width, Height);

        public override void Draw(SpriteBatch spriteBatch)
        {
            // With no label nothing is drawn, not even the texture.
            if (LabelUiText != null)
            {
                // When the alignment differs from an embedded value, the texture and string are
                // drawn at Position unchanged and the method returns early.
                if ((int)LabelUiText.TextAlignment != EmbeddedData.ReadInt(3368))
                {
                    spriteBatch.Draw(ImgTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)TextSize.X, (int)TextSize.Y), Color * Parent.Alpha);
                    spriteBatch.DrawString(SpriteFont, LabelUiText.Text, new Vector2((int)Position.X, (int)Position.Y), LabelUiText.Color * Parent.Alpha);
                    return;
                }

                // Otherwise the x position is Position.X minus the widget width, plus the parent
                // width divided by an embedded integer, minus the scaled text width from
                // MeasureText. The string below reads its own divisor from embedded data.
                spriteBatch.Draw(ImgTexture, new Rectangle((int)(Position.X - Size.X + (Parent.Width / EmbeddedData.ReadInt(3372) - LabelUiText.MeasureText().X)), (int)Position.Y, (int)TextSize.X, (int)TextSize.Y), Color * Parent.Alpha);
                spriteBatch.DrawString(SpriteFont, LabelUiText.Text, new Vector2((int)Position.X - Size.X + (Parent.Width / EmbeddedData.ReadInt(3376) - LabelUiText.MeasureText().X), (int)Position.Y), LabelUiText.Color * Parent.Alpha);
            }
        }

        private void OnMouseEntered(object sender, EventArgs e)
        {
            handlers.Hovered?.Invoke();
        }

        private void OnMouseLeft(object sender, EventArgs e)
        {
            handlers.Unhovered?.Invoke();
        }
    }
}
