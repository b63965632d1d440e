/*
 * Checks every challenge condition kind against one shared protocol: a condition with a goal of
 * two counts its own signal, reports progress and a description, and completes once, after which
 * it stops running and the tavern's active challenge count falls from 1 to 0. Create pairs each
 * name in Kinds with its asset and the dispatch that advances it, so each theory runs the same
 * steps on all eight kinds. Other tests cover reloading a saved counter, a repeated Init, and the
 * city, wall level, daily and wave bounds under which CheckCanBeSet lets a condition be chosen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChallengeTests : SceneTest
{
    /// <summary>
    /// Each name must match a case in Create; any other name falls to the default and becomes a
    /// WinWaves condition.
    /// </summary>
    public static TheoryData<string> Kinds => new TheoryData<string>
    {
        "ConquerCity", "KillEnemies", "KillElephant", "MoneyGained", "UpgradeColonies", "UpgradeWallArcher", "UpgradeWall", "WinWaves"
    };

    /// <summary>
    /// The kind's asset with a goal of two, and the dispatch of its own signal.
    /// </summary>
    private static (AbstractChallengeCondition, Action) Create(string kind)
    {
        AbstractChallengeCondition condition;
        Action signal;
        switch (kind)
        {
            case "ConquerCity":
                condition = Asset<ConquerCityChallengeCondition>(c => c.valueNeeded = 2);
                signal = () => StationEventHandler.onConquerCity.Dispatch();
                break;
            case "KillEnemies":
                // Wave 0 has 10 barbarians.
                condition = Asset<EnemyKillsChallengeCondition>(c => c.multiplier = 0.2f);
                signal = () => StationEventHandler.onEnemyKill.Dispatch();
                break;
            case "KillElephant":
                condition = Asset<KillElephantChallengeCondition>(c => c.valueNeeded = 2);
                signal = () => StationEventHandler.onElephantKill.Dispatch();
                break;
            case "MoneyGained":
                // Wave 0's income is 20.
                condition = Asset<MoneyGainedChallengeCondition>(c => c.multiplier = 0.1f);
                signal = () => StationEventHandler.onMoneyGained.Dispatch(1f);
                break;
            case "UpgradeColonies":
                condition = Asset<UpgradeColonyChallengeCondition>(c => c.valueNeeded = 2);
                signal = () => StationEventHandler.onColonyUpgrade.Dispatch();
                break;
            case "UpgradeWallArcher":
                condition = Asset<UpgradeWallArcherChallengeCondition>(c => c.valueNeeded = 2);
                signal = () => StationEventHandler.onUpgradeWallArcher.Dispatch();
                break;
            case "UpgradeWall":
                condition = Asset<UpgradeWallChallengeCondition>(c => c.valueNeeded = 2);
                signal = () => StationEventHandler.onUpgradeWall.Dispatch();
                break;
            default:
                condition = Asset<WinWaveChallengeCondition>(c => c.valueNeeded = 2);
                signal = () => StationEventHandler.onWaveWon.Dispatch();
                break;
        }
        // Every kind gets the same two keys, so one set of expected texts serves all: the count
        // while more than one is left, the singular text at one, except MoneyGained, which the
        // test expects to keep the count.
        condition.conditionDescriptionKey = "challenge_many";
        condition.singularDescriptionKey = "challenge_one";
        return (condition, signal);
    }

    /// <summary>
    /// Makes the condition through CreateInstance and lets the caller set its goal fields before
    /// any test calls Init.
    /// </summary>
    private static T Asset<T>(Action<T> setUp) where T : AbstractChallengeCondition, new()
    {
        T condition = ScriptableObject.CreateInstance<T>();
        setUp(condition);
        return condition;
    }

    [Theory, MemberData(nameof(Kinds))]
    public void SignalCountsToCompletionOnce(string kind)
    {
        (AbstractChallengeCondition condition, Action signal) = Create(kind);
        int completed = 0;
        condition.onCompleted.AddCallback(() => completed++);
        // The tavern starts with one active challenge; the mid-way check shows progress leaves it
        // alone, and the final check shows completing brings it to 0.
        Inject<TavernController>().challengeActive = 1;
        // Init(true) starts from zero even with a saved counter, as the reload test shows; plain
        // Init reloads it.
        condition.Init(true);

        Assert.Equal(2, condition.GetValueNeeded());
        Assert.Equal("Left: 2", condition.GetDescriptionText());
        signal();
        // One signal against a goal of two: 1 / 2 = 0.5.
        Assert.Equal(0.5f, condition.GetProgress());
        Assert.Equal(kind == "MoneyGained" ? "Left: 1" : "One left", condition.GetDescriptionText());
        Assert.True(condition.running);
        Assert.Equal(1, Inject<TavernController>().challengeActive);

        // Three signals in all pass the goal of two, yet the completion callback must fire once
        // and progress stays at 1.
        signal();
        signal();
        Assert.Equal(1, completed);
        Assert.Equal(1f, condition.GetProgress());
        Assert.False(condition.running);
        Assert.Equal(0, Inject<TavernController>().challengeActive);
    }

    [Theory, MemberData(nameof(Kinds))]
    public void SavedCounterIsReloadedAndCompletesAtOnceWhenItMeetsTheGoal(string kind)
    {
        (AbstractChallengeCondition condition, Action signal) = Create(kind);
        // A saved 1 against a goal of 2 reloads as progress 0.5.
        Save(kind, 1);
        condition.Init();
        Assert.Equal(0.5f, condition.GetProgress());

        (AbstractChallengeCondition met, _) = Create(kind);
        int completed = 0;
        met.onCompleted.AddCallback(() => completed++);
        Save(kind, 2);
        met.Init();
        Assert.Equal(1, completed);

        // Init(true) ignores the stored counter, now 2, so progress reads 0.
        condition.Init(true);
        Assert.Equal(0f, condition.GetProgress());
    }

    /// <summary>
    /// MoneyGained keeps its counter as a float under SAVED_VALUE_KEY, every other kind as an int
    /// under SAVED_VALUE_KEY_INT; PlayerPrefs answers the default for a key read as the other type.
    /// </summary>
    private static void Save(string kind, int value)
    {
        if (kind == "MoneyGained")
            PlayerPrefs.SetFloat(AbstractChallengeCondition.SAVED_VALUE_KEY, value);
        else
            PlayerPrefs.SetInt(AbstractChallengeCondition.SAVED_VALUE_KEY_INT, value);
    }

    [Theory, MemberData(nameof(Kinds))]
    public void SecondInitDoesNotCountASignalTwice(string kind)
    {
        (AbstractChallengeCondition condition, Action signal) = Create(kind);
        // The plain Init after Init(true) must still let one signal count once: progress 0.5, not
        // 1.
        condition.Init(true);
        condition.Init();
        signal();
        Assert.Equal(0.5f, condition.GetProgress());
    }

    /// <summary>
    /// Marks the first cities entries conquered and the rest not, so the conquered count equals
    /// cities while it stays within the array.
    /// </summary>
    private static void ConquerCities(int cities)
    {
        for (int i = 0; i < PlayerPrefsController.CitiesConquered.Length; i++)
            PlayerPrefsController.CitiesConquered[i] = i < cities;
    }

    [Fact]
    public void CityBoundsAreInclusiveForConquestAndStrictForColonies()
    {
        ConquerCityChallengeCondition conquer = ScriptableObject.CreateInstance<ConquerCityChallengeCondition>();
        UpgradeColonyChallengeCondition colonies = ScriptableObject.CreateInstance<UpgradeColonyChallengeCondition>();

        // Conquest may be set from 5 to 35 conquered cities, both bounds included.
        ConquerCities(4);
        Assert.False(conquer.CheckCanBeSet());
        ConquerCities(5);
        Assert.True(conquer.CheckCanBeSet());
        ConquerCities(35);
        Assert.True(conquer.CheckCanBeSet());
        ConquerCities(36);
        Assert.False(conquer.CheckCanBeSet());

        // Colony upgrades are allowed at 79 conquered but not at 80, a strict upper bound.
        ConquerCities(79);
        Assert.True(colonies.CheckCanBeSet());
        ConquerCities(80);
        Assert.False(colonies.CheckCanBeSet());
    }

    [Fact]
    public void WallLevelBoundsAreInclusive()
    {
        AbstractChallengeCondition wall = ScriptableObject.CreateInstance<UpgradeWallChallengeCondition>();
        AbstractChallengeCondition archer = ScriptableObject.CreateInstance<UpgradeWallArcherChallengeCondition>();

        // Wall challenges may be set at wall levels 10 to 70 and archer challenges at 5 to 50, all
        // bounds inclusive; CanBeSetAtWall sets only WallLvl, so both read that level.
        Assert.Equal(new[] { false, true, true, false }, new[] { 9, 10, 70, 71 }.Select(level => CanBeSetAtWall(wall, level)));
        Assert.Equal(new[] { false, true, true, false }, new[] { 4, 5, 50, 51 }.Select(level => CanBeSetAtWall(archer, level)));
    }

    private static bool CanBeSetAtWall(AbstractChallengeCondition condition, int level)
    {
        PlayerPrefsController.WallLvl = level;
        return condition.CheckCanBeSet();
    }

    [Fact]
    public void ElephantNeedsTheDailiesAndAnElephantWaveClose()
    {
        KillElephantChallengeCondition elephant = ScriptableObject.CreateInstance<KillElephantChallengeCondition>();
        TavernController tavern = Inject<TavernController>();
        // Two completed dailies let the elephant be set; one refuses it even at an allowed wave.
        tavern.dailiesCompleted = 2;

        // Wave 27 is allowed while 26 and 30 are refused; these points bound the range without
        // fixing its exact ends.
        PlayerPrefsController.playerWave = 27;
        Assert.True(elephant.CheckCanBeSet());
        PlayerPrefsController.playerWave = 26;
        Assert.False(elephant.CheckCanBeSet());
        PlayerPrefsController.playerWave = 30;
        Assert.False(elephant.CheckCanBeSet());

        PlayerPrefsController.playerWave = 27;
        tavern.dailiesCompleted = 1;
        Assert.False(elephant.CheckCanBeSet());
    }
}
