/*
 * Drives typed console commands and checks their effects on PlayerPrefsController's static fields,
 * on the values saved to PlayerPrefs and on the logged console text. Each test types its commands
 * in order, so later assertions depend on the state the earlier commands left. Find looks only at
 * root objects of the active scene, which is where the instantiated popups are expected to be.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayCommandTests : SceneTest
{
    /// <summary>
    /// Returns null when no root object has the name and throws when two do, so a popup
    /// instantiated twice fails the test.
    /// </summary>
    private static GameObject Find(string name)
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().SingleOrDefault(g => g.name == name);
    }

    [Fact]
    public void LevelSetsTheThresholdAndExperiencePastItLevelsUpWithTheRestCarried()
    {
        Type("SetLevel 5");
        // Level 5 sets the threshold to 500, or 100 per level.
        Assert.Equal(500f, PlayerPrefsController.playerExpPoints);
        Assert.Equal(500f, PlayerPrefs.GetFloat("playerExpPoints"));
        Assert.Equal(5, PlayerPrefs.GetInt("playerLevel"));

        // The 1150 is spent level by level: 500 reaches level 6, 600 more reaches level 7, and the
        // remaining 50 is carried over with the next threshold at 700.
        Type("SetExperience 1150");
        Assert.Equal(7, PlayerPrefsController.playerLevel);
        Assert.Equal(50f, PlayerPrefsController.playerExp);
        Assert.Equal(700f, PlayerPrefsController.playerExpPoints);

        // One increment adds 10, which takes the carried 50 to 60.
        Type("IncrementExperience");
        Assert.Equal(60f, PlayerPrefsController.playerExp);

        // The threshold rises by 100 per level, so level 8 needs 800.
        Type("IncrementLevel");
        Assert.Equal(8, PlayerPrefs.GetInt("playerLevel"));
        Assert.Equal(800f, PlayerPrefsController.playerExpPoints);
    }

    [Fact]
    public void IncrementWaveShowsOnTheTopBar()
    {
        Type("SetWave 7");
        Type("IncrementWave");
        Assert.Equal(8, PlayerPrefsController.playerWave);
        // The remote config fetch may log on another thread at any time, so the last top bar line is read.
        Assert.Equal("TopBarWave: Wave 8", console.ToString().Split('\n').Select(line => line.Trim()).Last(line => line.StartsWith("TopBarWave")));
    }

    [Fact]
    public void GoldAndCurrency()
    {
        Type("SetGold 250.5");
        Type("IncrementGold");
        Type("SetCurrency 40");
        Type("IncrementCurrency");
        // 250.5 plus 1000 from IncrementGold gives 1250.5, and 40 plus 100 from IncrementCurrency
        // gives 140.
        Assert.Equal(1250.5f, PlayerPrefsController.playerMoney);
        Assert.Equal(140, PlayerPrefsController.playerGems);
    }

    [Fact]
    public void UnlockHeroesStoresEachLevelAndBuildsTheStructureWithTheTwoHeroes()
    {
        Type("UnlockHeroes 3");
        Assert.All(PlayerPrefsController.heroeLvl, level => Assert.Equal(3, level));
        Assert.Equal(3, PlayerPrefs.GetInt("heroLevel_1"));
        // Slot 1 holds BarbarianCommander, and the logged structure lists both heroes at the
        // shared level.
        Assert.Equal((int)HeroeType.BarbarianCommander, PlayerPrefs.GetInt("heroSelected_1"));
        Assert.Contains("CastleHeroes: Arcani 3, BarbarianCommander 3", console.ToString());
    }

    [Fact]
    public void UnlockMercenariesBelowTheIndex()
    {
        Type("UnlockMercenaries 2");
        // Only indices 0 and 1, which are below the argument 2, are unlocked out of the six.
        Assert.Equal(new[] { true, true, false, false, false, false }, PlayerPrefsController.UnitsTechMercenary);
    }

    [Fact]
    public void PopupsAreInstantiatedAndMoneyForVideoGivesTheWaveIncome()
    {
        Type("SetWave 4");
        Type("ForceMoneyForVideo");
        Type("ForceVideoRewardDamage");
        Type("ForceRatePopup");

        // Wave 4: 14 barbarians earning 4 each.
        Assert.Equal(56f, Find("CanvasMoneyForVideo(Clone)").GetComponent<MoneyForVideo>().money);
        Assert.Contains("CanvasMoneyForVideo(Clone): 56", console.ToString());
        Assert.NotNull(Find("CanvasDamageForVideo(Clone)"));
        Assert.NotNull(Find("CanvasRatePopup(Clone)"));
    }

    [Fact]
    public void HeroHabilitiesClampEachGroupToItsOwnMaximumAndAreStored()
    {
        Type("AllHeroHabilities 12");
        // The argument 12 is capped at 10 for the base group and at 5 for the powers group, while
        // the army group keeps all 12.
        Assert.Equal(10, PlayerPrefsController.GeneralTechBase_TowerDamage);
        Assert.Equal(10, PlayerPrefsController.GeneralTechBase_ExperienceKill);
        Assert.Equal(12, PlayerPrefsController.GeneralTechArmy_MeleeDamage);
        Assert.Equal(12, PlayerPrefsController.GeneralTechArmy_MercenaryCost);
        Assert.Equal(5, PlayerPrefsController.GeneralTechPowers_ArchersShower);
        Assert.Equal(12, PlayerPrefs.GetInt("GeneralTechArmy_SiegeHealth"));
    }

    [Fact]
    public void CardsOfTheChestsGradeAreAddedInStepAndSaved()
    {
        Type("AddBronzeCards 1");
        Type("AddGoldCards 3");
        // New cards are appended after the existing ones, so the last gold card sits at index 3.
        Assert.Equal(new[] { ChestGrade.Bronze, ChestGrade.Gold, ChestGrade.Gold, ChestGrade.Gold }, PlayerPrefsController.cardGradeArray);
        Assert.Equal(4, PlayerPrefsController.cardEffectArray.Count);
        Assert.Equal(4, PlayerPrefs.GetInt("cardsCount"));
        Assert.Equal((int)ChestGrade.Gold, PlayerPrefs.GetInt("cardGrade_3"));
        // The effect is chosen by the command, so the test only checks that the saved value
        // matches the in-memory value at the same index.
        Assert.Equal(PlayerPrefsController.cardEffectArray[3], PlayerPrefs.GetInt("cardEffect_3"));
    }
}
