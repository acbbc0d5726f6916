namespace App;

/// <summary>
/// A width and height pair in whole units.
/// </summary>
public struct Dimensions
{
    public int X { get; set; }
    public int Y { get; set; }
    public int Width => X;
    public int Height => Y;

    /// <summary>
    /// The current resolution, which ConfigStore.LoadConfig sets.
    /// </summary>
    public static Dimensions Screen => DisplaySettings.CurrentResolutionDimensions;
}
