/// <summary>
/// Empty enum: it names no values, and its default is 0.
/// </summary>
public enum CityTerrain
{
}
