/// <summary>
/// Declares no members, so any Faction value is unnamed, starting at 0.
/// </summary>
public enum Faction
{
}
