using System.Globalization;

/// <summary>
/// Formats the numbers that the game shows, the same on every device language.
/// </summary>
public static class StationFormatter
{
	public static string FormatNumber(double value, string format)
	{
		return value.ToString(format, CultureInfo.InvariantCulture);
	}
}
