/*
 * Holds a label's string, font, colour and alignment, and measures the string with that font.
 * Colour starts as white and alignment is read from embedded data at construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
    internal sealed class StyledText
    {
        /// <summary>
        /// ImageWithLabel casts these values to int and compares them against embedded data.
        /// </summary>
        public enum Alignment
        {
            Left = 0,
            Right = 1
        }

        public SpriteFont Font;

        public string Text;

        private Alignment textAlignment;

        private Color color;

        public StyledText(string text, SpriteFont font)
        {
            Text = text;
            Font = font;
            Color = Color.White;
            TextAlignment = (Alignment)EmbeddedData.ReadInt(3388);
        }

        public Alignment TextAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                textAlignment = value;
            }
        }

        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Divides the measured size by an embedded float, scaling both X and Y. MeasureWidth and
        /// MeasureHeight return the unscaled components instead.
        /// </summary>
        public Vector2 MeasureText()
        {
            return Font.MeasureString(Text) / EmbeddedData.ReadFloat(3384);
        }

        public float MeasureWidth()
        {
            return Font.MeasureString(Text).X;
        }

        public float MeasureHeight()
        {
            return Font.MeasureString(Text).Y;
        }
    }
}
