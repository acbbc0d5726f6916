namespace App;

/// <summary>
/// A width and height pair in whole units.
/// </summary>
public struct Dimensions
{
    public int X { get; set; }
    public int Y { get; set; }
}
