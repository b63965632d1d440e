/// <summary>
/// The game's balance values and formulas. The offer and hero unlock values start as the bundled
/// remote config defaults and are replaced by the fetched ones.
/// </summary>
public static class ConfigPrefsController
{
    public static int citiesAmount = 90;
    public static int mercenariesAmount = 6;

    public static float playerExperiencePointsPerLevel = 100;

    public static int generalBaseMaxUpgrade = 10;
    public static int generalArmyMaxUpgrade = 15;
    public static int generalPowerMaxUpgrade = 5;

    public static int heroesMaxLevel = 10;

    /// <summary>
    /// An elephant comes once every this many waves.
    /// </summary>
    public static int waveElephantPerWave = 10;

    public static float offerDuration = 3600;
    public static int offerWaveFlag = 5;
    public static int offerMinWave = 10;
    public static int heroTutorialWaveUnlock = 8;

    public static int GetUnitsBarbarianAmount(int wave)
    {
        return 10 + wave;
    }

    public static float GetWaveBarbarianIncomeMoney(int wave, int unitsAmount)
    {
        return unitsAmount * (2 + wave * 0.5f);
    }

    public static float GetUnitsRomanHeroHealth(int baseHealth, int level)
    {
        return baseHealth * (1 + 0.2f * level);
    }

    public static float GetUnitsRomanHeroAttack(int baseAttack, int level)
    {
        return baseAttack * (1 + 0.15f * level);
    }

    public static float GetUnitsRomanHeroRangedAttack(int baseRangedAttack, int level)
    {
        return baseRangedAttack * (1 + 0.15f * level);
    }

    public static float GetUnitsRomanHeroDefence(int baseDefence, int level)
    {
        return baseDefence * (1 + 0.1f * level);
    }

    public static int GetHeroPrice(int heroIndex)
    {
        return 500 * (heroIndex + 1);
    }
}
