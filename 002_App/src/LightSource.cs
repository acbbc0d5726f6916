using Microsoft.Xna.Framework;

namespace App
{
    /// <summary>
    /// A light that has a specified brightness, diameter, and colour.
    /// </summary>
    internal sealed class LightSource
    {
        /// <summary>
        /// The position of this LightSource in the world.
        /// </summary>
        public Vector2 Position { get; set; }
        /// <summary>
        /// The colour of this LightSource.
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// If this LightSource is enabled or not.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// The diameter of this LightSource.
        /// </summary>
        public byte Diameter { get; set; }
        /// <summary>
        /// The brightness of this LightSource.
        /// </summary>
        public float Brightness { get; set; }
        public bool Enabled => IsActive;
        public int Size => Diameter;
        public float Intensity => Brightness;

        /// <summary>
        /// Create a new LightSource instance with a colour, size, brightness, and enabled state.
        /// </summary>
        /// <param name="position">The location of this LightSource in the world.</param>
        /// <param name="diameter">The diameter of this LightSource. Clamped to the allowed range.</param>
        /// <param name="brightness">The brightness of this LightSource. 0.5 is half-bright.</param>
        /// <param name="active">If the LightSource defaults to 'on' or 'off' at startup.</param>
        /// <param name="color">The colour of this LightSource. Default is 'White'.</param>
        internal LightSource(Vector2 position, byte diameter = 1, float brightness = 0.5f, bool active = true, Color? color = null)
        {
            // Clamp the diameter to the allowed range
            if (diameter < EmbeddedData.ReadInt(628)) diameter = (byte)EmbeddedData.ReadInt(632);
            // The size limits come from embedded data rather than literals, so a value below the
            // lower bound takes a stored replacement value that need not equal the bound itself.
            if (diameter > EmbeddedData.ReadInt(636)) diameter = (byte)EmbeddedData.ReadInt(640);

            // Only Diameter is range-checked; brightness, position and active state are stored
            // exactly as passed.
            Position = position;
            Diameter = diameter;
            Brightness = brightness;
            IsActive = active;
            // A null colour falls back to white, which is why the parameter is nullable rather
            // than defaulting to a Color constant.
            Color = color ?? Color.White;
        }
    }
}
