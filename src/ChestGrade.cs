/// <summary>
/// The grades of chests, and of the cards drawn from them.
/// </summary>
public enum ChestGrade
{
    Bronze,
    Silver,
    Gold
}
