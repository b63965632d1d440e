/// <summary>
/// The ad model that remote config can set for the player.
/// </summary>
public enum AdModel
{
    Android,
    IOS
}
