/// <summary>
/// Static store of the enemy side of a battle: level, terrain, faction, wall, tower and catapult
/// levels and ammo, archers and soldier cohorts. Before a battle, one of two setters fills it, for
/// invasion or for colony defence, and other code reads the fields directly. Each setter writes
/// only its own subset, so fields it skips keep what an earlier call left: invasion leaves
/// CityDifficultyIndex and the Army fields alone, and colony defence leaves CityCostIndex and the
/// PreSoldiers and Soldiers fields alone.
/// </summary>
public static class EnemyPrefsController
{
    public static int LevelIndex;
    /// <summary>
    /// Written only by SetConfigurationInvasion; colony defence sets CityDifficultyIndex instead.
    /// </summary>
    public static int CityCostIndex;
    public static int CityDifficultyIndex;
    public static CityTerrain TerrainSelected;
    public static Faction FactionSelected;

    public static int WallLvl;
    public static int WallSkin;

    public static int TowerLvl;

    public static int TowerAmmoBigLvl;
    public static int TowerAmmoSmallLvl;
    /// <summary>
    /// The array fields hold the caller's array references, not copies, so later changes to a
    /// passed array show up here.
    /// </summary>
    public static TowerAmmoType[] TowerAmmo;

    public static int CatapultLvl;
    public static int CatapultAmmoBigLvl;
    public static int CatapultAmmoSmallLvl;
    public static CatapultAmmoType[] CatapultAmmo;

    public static bool AreArchersSecondLevel;
    public static int ArchersAmount;
    public static int ArchersLvl;

    public static int AllSoldiersStrengthIndex;

    /// <summary>
    /// The PreSoldiers and single Soldiers fields are written only by SetConfigurationInvasion.
    /// </summary>
    public static bool[] ArePreSoldiersSecondLevel;
    public static int[] PreSoldiersPerCohort;
    public static UnitType[] PreSoldiersPreSpawn;

    public static bool AreSoldiersSecondLevel;
    public static int SoldiersPerCohort;
    public static float SoldiersSpawnTime;

    /// <summary>
    /// Written only by SetConfigurationDefendColony.
    /// </summary>
    public static bool[] AreArmySoldiersSecondLevel;
    public static int[] ArmySoldiersPerCohort;
    public static UnitType[] ArmySoldiers;

    /// <summary>
    /// Sets the invasion layout; each parameter goes to the field of matching name, with costIndex
    /// going to CityCostIndex and preSoldierPerCohort going to PreSoldiersPerCohort.
    /// </summary>
    public static void SetConfigurationInvasion(int levelIndex,
            int costIndex,
            CityTerrain terrainSelected,
            Faction factionSelected,
            int wallLvl,
            int wallSkin,
            int towerLvl,
            int towerAmmoBigLvl,
            int towerAmmoSmallLvl,
            TowerAmmoType[] towerAmmo,
            int catapultLvl,
            int catapultAmmoBigLvl,
            int catapultAmmoSmallLvl,
            CatapultAmmoType[] catapultAmmo,
            bool areArchersSecondLevel,
            int archersAmount,
            int archersLvl,
            int allSoldiersStrengthIndex, 
            bool[] arePreSoldiersSecondLevel, 
            int[] preSoldierPerCohort, 
            UnitType[] preSoldiersPreSpawn,
            bool areSoldiersSecondLevel,
            int soldiersPerCohort,
            float soldiersSpawnTime)
    {
        LevelIndex = levelIndex;
        CityCostIndex = costIndex;
        TerrainSelected = terrainSelected;
        FactionSelected = factionSelected;
        WallLvl = wallLvl;
        WallSkin = wallSkin;
        TowerLvl = towerLvl;
        TowerAmmoBigLvl = towerAmmoBigLvl;
        TowerAmmoSmallLvl = towerAmmoSmallLvl;
        TowerAmmo = towerAmmo;
        CatapultLvl = catapultLvl;
        CatapultAmmoBigLvl = catapultAmmoBigLvl;
        CatapultAmmoSmallLvl = catapultAmmoSmallLvl;
        CatapultAmmo = catapultAmmo;
        AreArchersSecondLevel = areArchersSecondLevel;
        ArchersAmount = archersAmount;
        ArchersLvl = archersLvl;
        AllSoldiersStrengthIndex = allSoldiersStrengthIndex;
        ArePreSoldiersSecondLevel = arePreSoldiersSecondLevel;
        PreSoldiersPerCohort = preSoldierPerCohort;
        PreSoldiersPreSpawn = preSoldiersPreSpawn;
        AreSoldiersSecondLevel = areSoldiersSecondLevel;
        SoldiersPerCohort = soldiersPerCohort;
        SoldiersSpawnTime = soldiersSpawnTime;
    }

    /// <summary>
    /// Sets the colony-defence layout; unlike the invasion setter it takes cityDifficultyIndex and
    /// army cohort arrays, and it has no cost index, pre-spawn or spawn-time values.
    /// </summary>
    public static void SetConfigurationDefendColony(int levelIndex,
            CityTerrain terrainSelected,
            Faction factionSelected,
            int wallLvl,
            int wallSkin,
            int cityDifficultyIndex,
            int towerLvl,
            int towerAmmoBigLvl,
            int towerAmmoSmallLvl,
            TowerAmmoType[] towerAmmo,
            int catapultLvl,
            int catapultAmmoBigLvl,
            int catapultAmmoSmallLvl,
            CatapultAmmoType[] catapultAmmo,
            bool areArchersSecondLevel,
            int archersAmount,
            int archersLvl,
            int allSoldiersStrengthIndex, 
            bool[] areArmySoldiersSecondLevel, 
            int[] armySoldiersPerCohort, 
            UnitType[] armySoldiers)
    {
        LevelIndex = levelIndex;
        TerrainSelected = terrainSelected;
        FactionSelected = factionSelected;
        CityDifficultyIndex = cityDifficultyIndex;
        WallLvl = wallLvl;
        WallSkin = wallSkin;
        TowerLvl = towerLvl;
        TowerAmmoBigLvl = towerAmmoBigLvl;
        TowerAmmoSmallLvl = towerAmmoSmallLvl;
        TowerAmmo = towerAmmo;
        CatapultLvl = catapultLvl;
        CatapultAmmoBigLvl = catapultAmmoBigLvl;
        CatapultAmmoSmallLvl = catapultAmmoSmallLvl;
        CatapultAmmo = catapultAmmo;
        AreArchersSecondLevel = areArchersSecondLevel;
        ArchersAmount = archersAmount;
        ArchersLvl = archersLvl;
        AllSoldiersStrengthIndex = allSoldiersStrengthIndex;
        AreArmySoldiersSecondLevel = areArmySoldiersSecondLevel;
        ArmySoldiersPerCohort = armySoldiersPerCohort;
        ArmySoldiers = armySoldiers;
    }
}
