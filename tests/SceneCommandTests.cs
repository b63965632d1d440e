/*
 * Drives the debug console through SceneTest's Type and checks each command's effect on static
 * player state, saved PlayerPrefs, injected scene objects and the captured console output. Within
 * a test the commands run in sequence, so later checks depend on the state earlier commands left.
 * Each test starts from a fresh scene. Tests that reach outside the scene, such as the cloud save,
 * point it at a temporary file through an environment variable and clear it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneCommandTests : SceneTest
{
    [Fact]
    public void MapCommandsChangeTheirRangesAndSaveThem()
    {
        Type("ConquerCitiesTo 4");
        // ConquerCitiesTo 4 conquers cities 1 to 3 and leaves cities 0 and 4 untouched; each
        // change is also saved under cityConquered_N.
        Assert.Equal(new[] { false, true, true, true, false }, PlayerPrefsController.CitiesConquered.Take(5));
        Assert.Equal(1, PlayerPrefs.GetInt("cityConquered_3"));

        Type("ConquerAllCities");
        // After ConquerAllCities, ReleaseCitiesTo 3 releases cities 0 to 2, so city 3 stays
        // conquered; ReleaseCity 89 then releases only the last city, leaving 88.
        Type("ReleaseCitiesTo 3");
        Type("ReleaseCity 89");
        Assert.Equal(new[] { false, false, false, true }, PlayerPrefsController.CitiesConquered.Take(4));
        Assert.False(PlayerPrefsController.CitiesConquered[89]);
        Assert.True(PlayerPrefsController.CitiesConquered[88]);
        Assert.Equal(0, PlayerPrefs.GetInt("cityConquered_89"));

        // Unlike conquering, DefendCitiesTo 2 gives three stars to cities 0 and 1, city 0
        // included; RemoveDefenceTo 1 later clears only city 0.
        Type("DefendCitiesTo 2");
        Assert.Equal(new[] { 3, 3, 0 }, PlayerPrefsController.CitiesStars.Take(3));
        Type("DefendAllCities");
        Type("RemoveDefenceTo 1");
        Assert.Equal(new[] { 0, 3 }, PlayerPrefsController.CitiesStars.Take(2));
        Assert.Equal(3, PlayerPrefs.GetInt("cityStars_89"));

        // The two "all" commands clear every entry, so no stars or conquests remain.
        Type("RemoveAllDefences");
        Type("ReleaseAllCities");
        Assert.All(PlayerPrefsController.CitiesStars, stars => Assert.Equal(0, stars));
        Assert.Equal(0, PlayerPrefsController.CitiesConquered.Count(conquered => conquered));
    }

    [Fact]
    public void CityPastTheLastIsReportedAndTheConsoleGoesOn()
    {
        // City 89 is the last index, so 90 throws; Type still returns true because the exception
        // is written to the console and the console carries on.
        Assert.True(Type("ConquerCity 90"));
        Assert.Contains("IndexOutOfRangeException", console.ToString());
        Type("ConquerCity 89");
        Assert.True(PlayerPrefsController.CitiesConquered[89]);
    }

    [Fact]
    public void ResetCloudWipesThePrefsAndSendsTheFreshStateSave()
    {
        string cloud = Path.GetTempFileName();
        // Points the cloud save at the temp file, where the save is written as key=value; pairs.
        Environment.SetEnvironmentVariable(CloudSaveServer.FileSetting, cloud);
        try
        {
            // Setting level 5 first shows that the reset really brings playerLevel back to 0.
            Type("SetLevel 5");
            Type("ResetCloud");
            Assert.Equal(0, PlayerPrefs.GetInt("playerLevel"));
            string save = File.ReadAllText(cloud);
            Assert.Contains("playerLevel=0;", save);
            Assert.Contains("playerExpPoints=0;", save);
            Assert.Contains("cityStars_89=0;", save);
        }
        finally
        {
            Environment.SetEnvironmentVariable(CloudSaveServer.FileSetting, null);
            File.Delete(cloud);
        }
    }

    [Fact]
    public void ResetSceneBuildsANewSceneWhoseConsoleAnswers()
    {
        DebugCommanderBehaviour before = Inject<DebugCommanderBehaviour>();
        Assert.True(Type("ResetScene"));
        // Unity's overloaded == reports the destroyed component as null, and NotSame confirms that
        // a different instance is now injected.
        Assert.True(before == null);
        Assert.NotSame(before, Inject<DebugCommanderBehaviour>());

        // Running SetWave on the new scene shows that its console is wired to the new top bar.
        Type("SetWave 2");
        Assert.Contains("TopBarWave: Wave 2", console.ToString());
    }

    [Fact]
    public void DestroyDebugCommanderLeavesNoConsole()
    {
        // Type returns false once the console is gone.
        Assert.False(Type("DestroyDebugCommander"));
    }

    [Fact]
    public void ResetTimerRestartsTheTimerFromNow()
    {
        // Single fails unless exactly one DebugGeneralCommand is among the console's command
        // holders.
        StationTimer timer = Inject<DebugCommanderBehaviour>().commandHolders.OfType<DebugGeneralCommand>().Single().timer;
        // Moved an hour back so that a restart shows as an elapsed time under one minute.
        timer.startTime = DateTime.Now.AddHours(-1);
        Type("ResetTimer");
        Assert.InRange(DateTime.Now - timer.startTime, TimeSpan.Zero, TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void ForceGCPaysTheOldLevelAndRunsTheUpgradeFlow()
    {
        int upgrades = 0;
        // Counts onUpgradeWall signals; one is expected after the first ForceGC 1.
        StationEventHandler.onUpgradeWall.AddCallback(() => upgrades++);
        TutorialController tutorial = Inject<TutorialController>();
        PlayerPrefsController.WallLvl = 4;
        PlayerPrefsController.playerMoney = 10000;
        tutorial.ActivateStep(5);

        Type("ForceGC 1");
        // The charge is the price of the level before the command, price_Walls[4].
        Assert.Equal(10000 - BalancePrefsController.price_Walls[4], PlayerPrefsController.playerMoney);
        // The test does not fix the resulting level, so it checks only the range and the copy
        // saved under wallLvl.
        Assert.InRange(PlayerPrefsController.WallLvl, 0, 173);
        Assert.Equal(PlayerPrefsController.WallLvl, PlayerPrefs.GetInt("wallLvl"));
        Assert.Equal(1, upgrades);
        // The units exclamation is active exactly when the remaining money covers the price at the
        // new level.
        Assert.Equal(PlayerPrefsController.playerMoney >= BalancePrefsController.price_Walls[PlayerPrefsController.WallLvl], Inject<UIController>().exclamationUnits.activeSelf);
        // Without archers step 5 stays, with its glow lit.
        Assert.Equal(5, tutorial.GetActualIndex());
        Assert.True(tutorial.glows[2].activeSelf);

        // With archers it advances to step 6, its analytics event sent only the first time.
        PlayerPrefsController.ArchersLvl = 1;
        bool advanced = false;
        for (int i = 0; i < 2; i++)
        {
            tutorial.ActivateStep(5);
            Type("ForceGC 1");
            // Step 6 is expected only when the wall has reached level 1; the second pass shows the
            // analytics event is not repeated.
            Assert.Equal(PlayerPrefsController.WallLvl >= 1 ? 6 : 5, tutorial.GetActualIndex());
            advanced |= PlayerPrefsController.WallLvl >= 1;
        }
        Assert.Equal(advanced ? 1 : 0, Regex.Matches(console.ToString(), "Analytics event TutorialStep_7:").Count);

        tutorial.ActivateStep(15);
        Type("ForceGC 1");
        // From step 15 the tutorial advances to 16 once the wall is at level 3 or higher.
        Assert.Equal(PlayerPrefsController.WallLvl >= 3 ? 16 : 15, tutorial.GetActualIndex());
    }

    [Fact]
    public void NotificationsAreInitializedAndShownWhenDue()
    {
        Type("CheckNotificationStatus");
        Assert.Contains("Notification Status: INITIALIZED", console.ToString());

        Type("TestNotificationXSecond 0");
        // The zero-second notification appears asynchronously, so the console is polled for up to
        // 5000 ms.
        Assert.True(SpinWait.SpinUntil(() => console.ToString().Contains("Notification 0: Test Notification - This took 0 second"), 5000));
    }

    [Fact]
    public void OfferCommandsActOnTheCurrentOfferController()
    {
        // SetOfferTime acts on the injected controller.
        Type("SetOfferTime 5");
        Assert.Equal(5f, Inject<OfferController>().timeLeft);
        Type("SetOfferWavesCount 3");
        Assert.Equal(3, PlayerPrefs.GetInt("offerWave"));

        // ForceOffer acts on this newly added controller rather than the scene's first one: it
        // sets the controller's time to the configured offer duration and instantiates the offer
        // canvas at the scene root.
        OfferController newOffer = new GameObject("NewOfferController").AddComponent<OfferController>();
        Type("ForceOffer");
        Assert.Equal(ConfigPrefsController.offerDuration, newOffer.timeLeft);
        Assert.Contains(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == "CanvasOffer(Clone)");
    }
}
