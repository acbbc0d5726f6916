/*
 * Holds process-wide display state in static members. The static constructor fills the primary
 * screen size and four preset sizes once. The chosen preset, its dimensions and a fullscreen flag
 * are plain settable fields with no link between them, so code that changes the preset must set
 * CurrentResolutionDimensions itself. Camera2D and ResolutionScale read only the dimensions.
 */
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace App;

public static class DisplaySettings
{
    private static ResolutionPreset _currentResolution;
    /// <summary>
    /// Stays at its default, zero width and height, until something assigns it.
    /// </summary>
    private static Dimensions _currentResolutionDimensions;
    private static bool _isFullscreen;

    public static Dimensions WindowedSize;
    public static Dimensions SmallSize;
    public static Dimensions MediumSize;
    public static Dimensions LargeSize;
    public static Dimensions HugeSize;

    static DisplaySettings()
    {
        Dimensions dimensions = default;
        // Screen resolves to the Windows Forms type here; WindowedSize takes the primary monitor's
        // full bounds when the class is first used.
        var bounds = Screen.PrimaryScreen.Bounds;
        dimensions.X = bounds.Width;
        dimensions.Y = bounds.Height;
        WindowedSize = dimensions;

        dimensions = new Dimensions();
        dimensions.X = EmbeddedData.ReadInt(4436);
        dimensions.Y = EmbeddedData.ReadInt(4440);
        SmallSize = dimensions;

        dimensions = new Dimensions();
        dimensions.X = EmbeddedData.ReadInt(4444);
        dimensions.Y = EmbeddedData.ReadInt(4448);
        MediumSize = dimensions;

        dimensions = new Dimensions();
        dimensions.X = EmbeddedData.ReadInt(4452);
        dimensions.Y = EmbeddedData.ReadInt(4456);
        LargeSize = dimensions;

        dimensions = new Dimensions();
        dimensions.X = EmbeddedData.ReadInt(4460);
        dimensions.Y = EmbeddedData.ReadInt(4464);
        HugeSize = dimensions;
    }

    public static ResolutionPreset CurrentResolution
    {
        get => _currentResolution;
        set => _currentResolution = value;
    }

    /// <summary>
    /// An alias that reads and writes the same backing field as CurrentResolution.
    /// </summary>
    public static ResolutionPreset Current { get => CurrentResolution; set => CurrentResolution = value; }

    public static Dimensions CurrentResolutionDimensions
    {
        get => _currentResolutionDimensions;
        set => _currentResolutionDimensions = value;
    }

    public static bool IsFullscreen
    {
        get => _isFullscreen;
        set => _isFullscreen = value;
    }

    public static Vector2 ResolutionScale
    {
        get
        {
            Dimensions dimensions = CurrentResolutionDimensions;
            // Recomputed on every read by dividing each axis by its own embedded reference value.
            float x = dimensions.X / EmbeddedData.ReadFloat(4428);

            return new(x, dimensions.Y / EmbeddedData.ReadFloat(4432));
        }
    }

    public enum ResolutionPreset
    {
        Small,
        Medium,
        Large,
        Huge
    }
}
