/// <summary>
/// The heroes, 1-based: heroIndex is the type less one.
/// </summary>
public enum HeroeType
{
    Arcani = 1,
    BarbarianCommander
}
