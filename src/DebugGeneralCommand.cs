/*
 * General debug commands: destroying the debug commander's GameObject, reloading the active scene,
 * wiping preferences and pushing a cloud save, restarting a timer, a repeated wall-upgrade
 * routine, and two crash tests. Controllers come from StationInjector on each call, while the
 * timer is a field assigned on the asset.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

[UnityEngine.CreateAssetMenu(fileName = "DebugGeneralCommand", menuName = "Debug/Commands/DebugGeneralCommand", order = 100)]
public class DebugGeneralCommand : AbstractCommanderHolder
{
    /// <summary>
    /// Must be assigned on the asset, because CMD_ResetTimer calls Restart on it without a null
    /// check.
    /// </summary>
    public StationTimer timer;

    #region Abstract Implementation

    public override void Init()
    {

    }

    #endregion Abstract Implementation

    #region Debug Methods

    public void CMD_DestroyDebugCommander()
    {
        // Destroys the whole GameObject that hosts the injected DebugCommanderBehaviour, not just
        // the component.
        UnityEngine.Object.Destroy(StationInjector.the.InjectInstance<DebugCommanderBehaviour>().gameObject);
    }

    public void CMD_ResetScene()
    {
        // Reloads by build index, so the current scene restarts from its initial state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void CMD_ResetCloud()
    {
        // Every PlayerPrefs key is deleted first, and then whatever CloudSaveWrite serialises is
        // sent through StationEngine.CloudSaveGame.
        PlayerPrefs.DeleteAll();

        string data = PlayerPrefsController.CloudSaveWrite();
        StationInjector.the.InjectInstance<StationEngine>().CloudSaveGame(data);
    }

    public void CMD_ResetTimer()
    {
        timer.Restart();
    }

    public void CMD_ForceGC(int ammount)
    {
        // Each pass charges the price of the current wall level, then picks a random new level.
        // With 4 prices the new level is 0 to 3, because Random.Range with int arguments excludes
        // its maximum.
        for (int i = 0; i < ammount; i++)
        {
            UIController uiController = StationInjector.the.InjectInstance<UIController>();
            UpgradesController upgradeController = StationInjector.the.InjectInstance<UpgradesController>();
            TutorialController tutorialController = StationInjector.the.InjectInstance<TutorialController>();
            StationEngineFirebase engineFirebase = StationInjector.the.InjectInstance<StationEngineFirebase>();

            PlayerPrefsController.playerMoney -= BalancePrefsController.price_Walls[PlayerPrefsController.WallLvl];


            PlayerPrefsController.WallLvl = Random.Range(0, BalancePrefsController.price_Walls.Length);

            // After the level changes, the structures, upgrade UI, wall event, save and unit
            // markers are refreshed in that order.
            upgradeController.SetInitialStructure(false);
            uiController.UpdateUIUpgrade();

            StationEventHandler.onUpgradeWall.Dispatch();

            PlayerPrefsController.SaveBoughtBuilding();

            uiController.UpdateExclamationUnits();

            // Mirrors tutorial progress. At index 5 it advances to step 6 once walls and archers
            // are both at least level 1, otherwise it resets the glow to target 2. At index 15 it
            // advances to step 16 once walls reach level 3.
            int actualIndex = tutorialController.GetActualIndex();
            if (actualIndex == 5)
            {
                if (PlayerPrefsController.WallLvl >= 1 && PlayerPrefsController.ArchersLvl >= 1)
                {
                    engineFirebase.SendUniqueAnalitic("TutorialStep_7", 1f);
                    tutorialController.ActivateStep(6);
                }
                else
                {
                    tutorialController.ClearGlow();
                    tutorialController.SetGlow(2);
                }

            } 
            else if (actualIndex == 15)
            {
                if (PlayerPrefsController.WallLvl >= 3)
                {
                    engineFirebase.SendUniqueAnalitic("TutorialStep_19", 1f);
                    tutorialController.ActivateStep(16);
                }
            }
        }
    }

    public void CMD_ForceCrashGameObjects()
    {
        // Creates GameObjects without end, so this call never returns.
        while (true)
        {
            new GameObject();
        }
    }

    public void CMD_ForceCrashRecursion(int crashType)
    {
        // What each crashType value does is decided by the Crasher component.
        GameObject game = new GameObject();
        Crasher crasher = game.AddComponent<Crasher>();
        crasher.crashType = crashType;
    }
    #endregion  Debug Methods
}
