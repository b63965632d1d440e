/// <summary>
/// Declares no members, so its default value is an unnamed 0.
/// </summary>
public enum CatapultAmmoType
{
}
