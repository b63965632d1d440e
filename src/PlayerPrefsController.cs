/*
 * Keeps the player's progress in static fields and writes it to PlayerPrefs, one Save method per
 * part of that progress. The general techs are found by reflection as every public static field
 * whose name starts with GeneralTech, and each is stored under its own field name. UpdateSkills
 * reads those techs back from PlayerPrefs. CloudSaveWrite reads values from PlayerPrefs, not from
 * the fields, so it holds only what the Save methods last wrote. Saving and the cloud key list use
 * the same key constants.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's progress, kept in memory; each Save method writes its part to PlayerPrefs.
/// </summary>
public static class PlayerPrefsController
{
    private const string PLAYER_EXP_KEY = "playerExp";
    private const string PLAYER_EXP_POINTS_KEY = "playerExpPoints";
    private const string PLAYER_MONEY_KEY = "playerMoney";
    private const string PLAYER_LEVEL_KEY = "playerLevel";
    private const string PLAYER_WAVE_KEY = "playerWave";
    private const string PLAYER_GEMS_KEY = "playerGems";
    private const string WALL_LEVEL_KEY = "wallLvl";
    private const string ARCHERS_LEVEL_KEY = "archersLvl";
    /// <summary>
    /// The keys from here on are prefixes with an index appended, so city 5's stars are stored
    /// under cityStars_5.
    /// </summary>
    private const string HERO_LEVEL_KEY = "heroLevel_";
    private const string HERO_SELECTED_KEY = "heroSelected_";
    private const string CITY_CONQUERED_KEY = "cityConquered_";
    private const string CITY_STARS_KEY = "cityStars_";
    /// <summary>
    /// The stored card count, which bounds the cardGrade_ and cardEffect_ keys that CloudSaveWrite
    /// lists.
    /// </summary>
    private const string CARDS_COUNT_KEY = "cardsCount";
    private const string CARD_GRADE_KEY = "cardGrade_";
    private const string CARD_EFFECT_KEY = "cardEffect_";
    /// <summary>
    /// A field's name is also its PlayerPrefs key, so renaming a tech field changes its key, and
    /// UpdateSkills then reads 0 for it.
    /// </summary>
    private const string GENERAL_TECH_PREFIX = "GeneralTech";

    public static float playerExp;
    /// <summary>
    /// The level starts at 1, with playerExpPoints worth one level. LevelUp sets the points to
    /// points per level times the new level, so with 100 per level, reaching level 2 needs 200.
    /// </summary>
    public static int playerLevel = 1;
    /// <summary>
    /// The experience that the next level needs.
    /// </summary>
    public static float playerExpPoints = ConfigPrefsController.playerExperiencePointsPerLevel;
    public static int playerWave;
    public static float playerMoney;
    public static int playerGems;

    /// <summary>
    /// UIController uses WallLvl as an index into price_Walls, which has 174 entries, so WallLvl
    /// must stay between 0 and 173.
    /// </summary>
    public static int WallLvl;
    public static int ArchersLvl;

    /// <summary>
    /// One flag per city; index 0 is the capital.
    /// </summary>
    public static bool[] CitiesConquered = new bool[ConfigPrefsController.citiesAmount];
    /// <summary>
    /// Same length as CitiesConquered; SaveCitiesConquered pairs the two arrays by index.
    /// </summary>
    public static int[] CitiesStars = new int[ConfigPrefsController.citiesAmount];

    /// <summary>
    /// One level per hero, by heroIndex; 0 is locked.
    /// </summary>
    public static int[] heroeLvl = new int[Enum.GetValues(typeof(HeroeType)).Length];
    /// <summary>
    /// Two selection slots; this length gives the number of heroSelected_ keys.
    /// </summary>
    public static HeroeType[] heroeSelected = new HeroeType[2];

    public static bool[] UnitsTechMercenary = new bool[ConfigPrefsController.mercenariesAmount];

    /// <summary>
    /// GeneralTechs picks up any public static field starting with GeneralTech, so a new one added
    /// here is saved and read back without other changes. Such a field must be an int, because
    /// saving casts its value to int.
    /// </summary>
    public static int GeneralTechBase_TowerDamage;
    public static int GeneralTechBase_CatapultDamage;
    public static int GeneralTechBase_WallHp;
    public static int GeneralTechBase_ArchersDamage;
    public static int GeneralTechBase_ArchersRange;
    public static int GeneralTechBase_IncomeColony;
    public static int GeneralTechBase_IncomeKill;
    public static int GeneralTechBase_ExperienceKill;

    public static int GeneralTechArmy_MeleeDamage;
    public static int GeneralTechArmy_RangedDamage;
    public static int GeneralTechArmy_SiegeDamage;
    public static int GeneralTechArmy_SiegeHealth;
    public static int GeneralTechArmy_SpawnCooldown;
    public static int GeneralTechArmy_HeroHealth;
    public static int GeneralTechArmy_HeroDamage;
    public static int GeneralTechArmy_MercenaryCost;

    public static int GeneralTechPowers_WarCry;
    public static int GeneralTechPowers_CatapultsShower;
    public static int GeneralTechPowers_ArchersShower;

    /// <summary>
    /// The player's cards, grade and effect at the same index.
    /// </summary>
    public static List<ChestGrade> cardGradeArray = new List<ChestGrade>();
    /// <summary>
    /// Must stay the same length as cardGradeArray; SaveCards reads both lists in one loop bounded
    /// by the grade list's count.
    /// </summary>
    public static List<int> cardEffectArray = new List<int>();

    public static AdModel remoteAdModelToSet;

    /// <summary>
    /// The nineteen general tech levels, each stored under its own name.
    /// </summary>
    private static IEnumerable<FieldInfo> GeneralTechs =>
        typeof(PlayerPrefsController).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.Name.StartsWith(GENERAL_TECH_PREFIX));

    /// <summary>
    /// Experience, points and money are stored as floats, and level, wave and gems as ints.
    /// CloudSaveWrite reads each of them with the matching Get call.
    /// </summary>
    public static void CheckpointSave()
    {
        PlayerPrefs.SetFloat(PLAYER_EXP_KEY, playerExp);
        PlayerPrefs.SetFloat(PLAYER_EXP_POINTS_KEY, playerExpPoints);
        PlayerPrefs.SetFloat(PLAYER_MONEY_KEY, playerMoney);
        PlayerPrefs.SetInt(PLAYER_LEVEL_KEY, playerLevel);
        PlayerPrefs.SetInt(PLAYER_WAVE_KEY, playerWave);
        PlayerPrefs.SetInt(PLAYER_GEMS_KEY, playerGems);
    }

    public static void SaveBoughtBuilding()
    {
        PlayerPrefs.SetInt(WALL_LEVEL_KEY, WallLvl);
        PlayerPrefs.SetInt(ARCHERS_LEVEL_KEY, ArchersLvl);
    }

    public static void SaveBoughtGeneralTech()
    {
        // The (int) cast unboxes the value, so every matching field must be declared int.
        foreach (FieldInfo tech in GeneralTechs)
            PlayerPrefs.SetInt(tech.Name, (int)tech.GetValue(null));
    }

    /// <summary>
    /// Works the skills out again from the stored tech levels.
    /// </summary>
    public static void UpdateSkills()
    {
        // A tech that was never stored reads as 0, the default of GetInt.
        foreach (FieldInfo tech in GeneralTechs)
            tech.SetValue(null, PlayerPrefs.GetInt(tech.Name));
    }

    public static void SaveCards()
    {
        // The count is written first. If the list has shrunk, its old higher-index keys stay
        // stored, but the count keeps CloudSaveWrite from listing them.
        PlayerPrefs.SetInt(CARDS_COUNT_KEY, cardGradeArray.Count);
        for (int i = 0; i < cardGradeArray.Count; i++)
        {
            PlayerPrefs.SetInt(CARD_GRADE_KEY + i, (int)cardGradeArray[i]);
            PlayerPrefs.SetInt(CARD_EFFECT_KEY + i, cardEffectArray[i]);
        }
    }

    /// <summary>
    /// Saves each city's conquered flag and stars.
    /// </summary>
    public static void SaveCitiesConquered()
    {
        for (int i = 0; i < CitiesConquered.Length; i++)
        {
            // Each flag is stored as 1 for conquered and 0 otherwise.
            PlayerPrefs.SetInt(CITY_CONQUERED_KEY + i, CitiesConquered[i] ? 1 : 0);
            PlayerPrefs.SetInt(CITY_STARS_KEY + i, CitiesStars[i]);
        }
    }

    /// <summary>
    /// The progress as stored in PlayerPrefs, read back under the keys that it is saved under, as
    /// one "key=value;" string for the cloud.
    /// </summary>
    public static string CloudSaveWrite()
    {
        StringBuilder data = new StringBuilder();
        foreach (string key in new[] { PLAYER_EXP_KEY, PLAYER_EXP_POINTS_KEY, PLAYER_MONEY_KEY })
            data.Append(key).Append('=').Append(PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture)).Append(';');
        foreach (string key in StoredIntKeys())
            data.Append(key).Append('=').Append(PlayerPrefs.GetInt(key)).Append(';');
        return data.ToString();
    }

    /// <summary>
    /// Lists the int keys in a fixed order: counters, buildings, heroes, cities (conquered then
    /// stars, city by city), techs, then cards.
    /// </summary>
    private static IEnumerable<string> StoredIntKeys()
    {
        yield return PLAYER_LEVEL_KEY;
        yield return PLAYER_WAVE_KEY;
        yield return PLAYER_GEMS_KEY;
        yield return WALL_LEVEL_KEY;
        yield return ARCHERS_LEVEL_KEY;
        // heroeLvl has one slot per HeroeType member, which gives heroLevel_0 and heroLevel_1.
        for (int i = 0; i < heroeLvl.Length; i++)
            yield return HERO_LEVEL_KEY + i;
        for (int i = 0; i < heroeSelected.Length; i++)
            yield return HERO_SELECTED_KEY + i;
        for (int i = 0; i < CitiesConquered.Length; i++)
        {
            yield return CITY_CONQUERED_KEY + i;
            yield return CITY_STARS_KEY + i;
        }
        foreach (FieldInfo tech in GeneralTechs)
            yield return tech.Name;
        yield return CARDS_COUNT_KEY;
        // The bound is the card count stored in PlayerPrefs, not the length of cardGradeArray, so
        // the keys listed match the stored cards.
        for (int i = 0; i < PlayerPrefs.GetInt(CARDS_COUNT_KEY); i++)
        {
            yield return CARD_GRADE_KEY + i;
            yield return CARD_EFFECT_KEY + i;
        }
    }
}
