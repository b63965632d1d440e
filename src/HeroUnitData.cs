/*
 * Describes one hero. The asset holds base stats, price and localization keys, while level, unlock
 * state and scaled stats come from saved progress and global configuration. Stat getters pass the
 * base value and a level to ConfigPrefsController, and the prefab is loaded from Resources when
 * asked for.
 */
using I2.Loc;
using UnityEngine;

[CreateAssetMenu(fileName = "HeroData", menuName = "Game/Units/Hero Data")]
public class HeroUnitData : ScriptableObject
{
    private const string HEROES_PREFIX = "Soldiers/Heroes/";

    /// <summary>
    /// Maps the hero type to a zero-based slot in the saved level array: an enum value of 1 gives
    /// index 0.
    /// </summary>
    public int heroIndex => (int)heroType - 1;

    public HeroeType heroType;
    public UnitType cohortType;
    public int baseHealthPoints;
    public int baseAttack;
    public int baseRangedAttack;
    public int baseDefence;
    public bool rangedHero;
    public int purchasePrice;

    public string keyHeroName;
    public string keyHeroPowerDescription;
    public string[] keyHeroPowerValues;
    public string nameHeroPrefab;

    public bool pucharseable = true;

    public GameObject LoadHeroPrefab()
    {
        // Loads the path Soldiers/Heroes/ plus nameHeroPrefab; Resources.Load returns null when no
        // asset matches.
        return Resources.Load<GameObject>(HEROES_PREFIX + nameHeroPrefab);
    }

    public int currentLevel => PlayerPrefsController.heroeLvl[heroIndex];
    /// <summary>
    /// A saved level of 0 means the hero is still locked.
    /// </summary>
    public bool heroUnlocked => currentLevel > 0;       
    public bool maxLevel => currentLevel >= ConfigPrefsController.heroesMaxLevel;

    private string _name = string.Empty;
    public string unitName { 
        get
        {
            _name = ScriptLocalization.Get(keyHeroName);
            return _name;
        }
    }

    private string _description = string.Empty;
    public string powerDescription { 
        get
        {
            // The string array is passed to string.Format as its argument list, so element 0 fills
            // {0} and element 1 fills {1}; with no values, the text is used unformatted.
            _description = (keyHeroPowerValues != null && keyHeroPowerValues.Length > 0) ? 
                string.Format(ScriptLocalization.Get(keyHeroPowerDescription), keyHeroPowerValues) : 
                ScriptLocalization.Get(keyHeroPowerDescription);

            return _description;
        }
    }
       
    public float GetHeroHealth(int level = -1)
    {
        // -1 stands for the hero's current saved level; any other value previews that level.
        if(level == -1) level = currentLevel;
        return ConfigPrefsController.GetUnitsRomanHeroHealth(baseHealthPoints, level);
    }

    public float GetHeroAttack(int level = -1) {
        if (level == -1) level = currentLevel;
        return ConfigPrefsController.GetUnitsRomanHeroAttack(baseAttack, level);
    }

    public float GetHeroRangedAttack(int level = -1)
    {
        if (level == -1) level = currentLevel;
        return ConfigPrefsController.GetUnitsRomanHeroRangedAttack(baseRangedAttack, level);
    }

    public float GetHeroDefence(int level = -1)
    {
        if (level == -1) level = currentLevel;
        return ConfigPrefsController.GetUnitsRomanHeroDefence(baseDefence, level);
    }

    public int GetHeroUpgradePrice(int level = -1)
    {
        return ConfigPrefsController.GetHeroPrice(heroIndex);
    }
}
