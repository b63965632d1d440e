public enum TowerAmmoType
{
}
