/// <summary>
/// Declares UnitType with no named members, so any value must be cast from a number.
/// </summary>
public enum UnitType
{
}
