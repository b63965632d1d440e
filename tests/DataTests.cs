/*
 * Checks that remote config, hero data, game tips and the enemy setup controller turn their inputs
 * into the values the game reads. The remote config tests point the fetch at a temporary JSON file
 * through an environment variable, rebuild the scene so a fetch runs, and wait for it before
 * reading the static config. They clear the variable afterwards so that later tests fetch without
 * a server. The other tests build ScriptableObjects in memory and call their members directly,
 * relying on SceneTest to reset static state between tests.
 */
using System;
using System.IO;
using System.Threading;
using Firebase.RemoteConfig;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest
{
    /// <summary>
    /// Starts a new scene, whose StationEngine starts remote config, and waits for both scenes'
    /// fetches to end.
    /// </summary>
    private StationEngineRemoteConfigRetriever StartRemoteConfig()
    {
        // The scene built by SceneTest's constructor is already fetching, so its retriever is kept
        // and waited on too; its fetch must also end before the test reads the shared static
        // values.
        StationEngineRemoteConfigRetriever first = Inject<StationEngine>().GetComponent<StationEngineRemoteConfigRetriever>();
        Type("ResetScene");
        StationEngineRemoteConfigRetriever retriever = Inject<StationEngine>().GetComponent<StationEngineRemoteConfigRetriever>();
        // Polls for up to 5000 ms; if either retriever is still INITIALIZING by then, the
        // assertion fails instead of the test reading values from an unfinished fetch.
        Assert.True(SpinWait.SpinUntil(() => first.status != ComponentStatus.INITIALIZING && retriever.status != ComponentStatus.INITIALIZING, 5000));
        return retriever;
    }

    [Fact]
    public void RemoteConfigCopiesTheServersValuesOverTheDefaults()
    {
        string server = Path.GetTempFileName();
        // Keys missing from this file, such as unlock_hero, keep their defaults, which is why 8 is
        // expected for heroTutorialWaveUnlock and unlock_hero below.
        File.WriteAllText(server, "{\"experiment_id\": \"exp_b\", \"offer_duration\": 1800, \"offer_waves\": 3, \"offer_start\": 6, \"ads_experiment\": \"IOS\"}");
        Environment.SetEnvironmentVariable(FirebaseRemoteConfig.ServerFileSetting, server);
        try
        {
            StationEngineRemoteConfigRetriever retriever = StartRemoteConfig();
            Assert.Equal(ComponentStatus.INITIALIZED, retriever.status);
            Assert.Equal(1800f, ConfigPrefsController.offerDuration);
            // offer_waves lands in offerWaveFlag and offer_start in offerMinWave.
            Assert.Equal(3, ConfigPrefsController.offerWaveFlag);
            Assert.Equal(6, ConfigPrefsController.offerMinWave);
            Assert.Equal(8, ConfigPrefsController.heroTutorialWaveUnlock);
            // The ads_experiment string "IOS" becomes AdModel.IOS.
            Assert.Equal(AdModel.IOS, PlayerPrefsController.remoteAdModelToSet);
            Assert.Contains("Analytics user property Experiment_id = exp_b", console.ToString());
            Assert.Equal(8L, retriever.GetLongInteger("unlock_hero"));
            Assert.Equal("exp_b", retriever.GetString("experiment_id"));
        }
        finally
        {
            // Cleared and deleted even when an assertion fails, since the next test would
            // otherwise fetch from this file.
            Environment.SetEnvironmentVariable(FirebaseRemoteConfig.ServerFileSetting, null);
            File.Delete(server);
        }
    }

    [Fact]
    public void RemoteConfigWithoutAServerEndsInErrorAndChangesNothing()
    {
        // A known value set before the fetch; the failed fetch must leave it at 42.
        ConfigPrefsController.offerDuration = 42;
        StationEngineRemoteConfigRetriever retriever = StartRemoteConfig();
        Assert.Equal(ComponentStatus.ERROR, retriever.status);
        Assert.Equal(42f, ConfigPrefsController.offerDuration);
        Assert.Contains("FIREBASE REMOTE CONFIG - Fetch encountered an error", console.ToString());
    }

    private static HeroUnitData Hero()
    {
        // Created in memory so every base stat is known: health 100, attack 20, ranged 10, defence
        // 5.
        HeroUnitData hero = ScriptableObject.CreateInstance<HeroUnitData>();
        hero.heroType = HeroeType.BarbarianCommander;
        hero.baseHealthPoints = 100;
        hero.baseAttack = 20;
        hero.baseRangedAttack = 10;
        hero.baseDefence = 5;
        return hero;
    }

    [Fact]
    public void HeroStatsAtAGivenLevelAndAtTheSavedOne()
    {
        HeroUnitData hero = Hero();
        // At level 2 the expected values are 140, 26, 13 and 6, compared to three decimal places;
        // with no level saved, the hero is still locked.
        Assert.Equal(140, hero.GetHeroHealth(2), 3);
        Assert.Equal(26, hero.GetHeroAttack(2), 3);
        Assert.Equal(13, hero.GetHeroRangedAttack(2), 3);
        Assert.Equal(6, hero.GetHeroDefence(2), 3);
        Assert.False(hero.heroUnlocked);
        Assert.False(hero.maxLevel);

        // Saving level 10 in slot 1, the slot this hero type is expected to read, both unlocks the
        // hero and marks it at max level; the parameterless getters then use that saved level,
        // giving 300 health and 10 defence.
        PlayerPrefsController.heroeLvl[1] = 10;
        Assert.True(hero.heroUnlocked);
        Assert.True(hero.maxLevel);
        Assert.Equal(300, hero.GetHeroHealth(), 3);
        Assert.Equal(10, hero.GetHeroDefence(), 3);
        Assert.Equal(1000, hero.GetHeroUpgradePrice());
    }

    [Fact]
    public void HeroNameDescriptionAndPrefab()
    {
        HeroUnitData hero = Hero();
        hero.keyHeroName = "hero_name";
        hero.keyHeroPowerDescription = "hero_power";
        // The power values fill the description's placeholders in order: 5, then 10.
        hero.keyHeroPowerValues = new[] { "5", "10" };
        Assert.Equal("Arcani", hero.unitName);
        Assert.Equal("Heals 5 men, for 10 seconds", hero.powerDescription);

        hero.keyHeroPowerDescription = "hero_power_plain";
        // With no values, the plain description comes back as it is.
        hero.keyHeroPowerValues = new string[0];
        Assert.Equal("Heals the army", hero.powerDescription);

        hero.nameHeroPrefab = "TestHero";
        // LoadHeroPrefab returns null rather than throwing when no prefab has the given name.
        Assert.NotNull(hero.LoadHeroPrefab());
        hero.nameHeroPrefab = "NoSuchHero";
        Assert.Null(hero.LoadHeroPrefab());
    }

    [Fact]
    public void TipAndTitleAreTranslatedUpperCased()
    {
        GameTips tips = ScriptableObject.CreateInstance<GameTips>();
        tips.tipBodyTranslation = "tip_body";
        tips.tipTitleTranslation = "tip_title";
        // TranslateTip and the tip property both give the upper-cased body text.
        Assert.Equal("HOLD THE WALL", tips.TranslateTip());
        Assert.Equal("HOLD THE WALL", tips.tip);
        Assert.Equal("TIP", tips.TranslateTitle());
    }

    [Fact]
    public void InvasionAndColonyDefenceLeaveEachOthersFieldsAlone()
    {
        Invasion();
        // Runs after an invasion setup. The fields this call sets, level index 5 and wall 6,
        // replace the invasion's. The invasion-only CityCostIndex, PreSoldiersPerCohort and
        // SoldiersPerCohort keep 2, {7} and 8.
        EnemyPrefsController.SetConfigurationDefendColony(5, default, default, 6, 0, 9, 1, 1, 1, new TowerAmmoType[0], 1, 1, 1,
            new CatapultAmmoType[0], false, 4, 1, 0, new bool[0], new[] { 11 }, new UnitType[0]);
        Assert.Equal(5, EnemyPrefsController.LevelIndex);
        Assert.Equal(6, EnemyPrefsController.WallLvl);
        Assert.Equal(2, EnemyPrefsController.CityCostIndex);
        Assert.Equal(new[] { 7 }, EnemyPrefsController.PreSoldiersPerCohort);
        Assert.Equal(8, EnemyPrefsController.SoldiersPerCohort);

        // A second invasion sets the shared wall level back to 3 but leaves the colony-only
        // CityDifficultyIndex 9 and ArmySoldiersPerCohort {11}.
        Invasion();
        Assert.Equal(3, EnemyPrefsController.WallLvl);
        Assert.Equal(9, EnemyPrefsController.CityDifficultyIndex);
        Assert.Equal(new[] { 11 }, EnemyPrefsController.ArmySoldiersPerCohort);
    }

    private static void Invasion()
    {
        // Fixed invasion arguments; 2, 3, {7} and 8 are the values the test above traces.
        EnemyPrefsController.SetConfigurationInvasion(1, 2, default, default, 3, 0, 1, 1, 1, new TowerAmmoType[0], 1, 1, 1,
            new CatapultAmmoType[0], false, 4, 1, 0, new bool[0], new[] { 7 }, new UnitType[0], true, 8, 2.5f);
    }
}
