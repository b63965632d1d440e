/*
 * Builds the game scene from code and drives it one frame at a time. Build creates StationEngine's
 * object with all its components, one object per controller, the Text objects those controllers
 * write to, and the debug console with its command holders. Start registers Build with the
 * SceneManager, builds once and steps one frame. Type passes a line to the DebugCommanderBehaviour
 * that StationInjector holds, steps a frame, then reports whether a console is still there.
 * Program keeps reading input only while that report is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game scene as the Unity player loads it: the controllers, StationEngine with its
/// components, and the debug console holding one asset of each command holder.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Hands the builder to the SceneManager, builds the scene and steps its first frame.
    /// </summary>
    public static void Start()
    {
        SceneManager.sceneBuilder = Build;
        Build();
        EngineLoop.Step();
    }

    public static void Build()
    {
        // StationEngine's Start finds its local notifications and remote config components with
        // GetComponent, so they must sit on this same object.
        GameObject engine = new GameObject("StationEngine");
        engine.AddComponent<StationEngineGPGConfiguration>();
        engine.AddComponent<StationEngineGameCenterConfiguration>();
        engine.AddComponent<StationEngineIAPConfiguration>();
        engine.AddComponent<StationEngineShareConfiguration>();
        engine.AddComponent<StationEngineFirebase>();
        engine.AddComponent<StationEngineLocalNotifications>();
        engine.AddComponent<StationEngineRemoteConfigRetriever>();
        // Start passes debug to the local notifications component, so its TryLogDebugInfo calls do
        // log.
        engine.AddComponent<StationEngine>().debug = true;

        new GameObject("MainController").AddComponent<MainController>();
        new GameObject("TavernController").AddComponent<TavernController>();
        new GameObject("OfferController").AddComponent<OfferController>();

        // UpdateTopBar writes the wave into this text.
        new GameObject("UIWaveController").AddComponent<UIWaveController>().waveText = NewText("TopBarWave");

        UpgradesController upgradesController = new GameObject("UpgradesController").AddComponent<UpgradesController>();
        upgradesController.castleText = NewText("Castle");
        upgradesController.heroesText = NewText("CastleHeroes");

        UIController uiController = new GameObject("UIController").AddComponent<UIController>();
        // UpdateUIUpgrade writes the wall's level and next price here, and UpdateExclamationUnits
        // shows or hides the object below.
        uiController.upgradeWallText = NewText("UpgradeWall");
        uiController.exclamationUnits = new GameObject("ExclamationUnits");

        TutorialController tutorialController = new GameObject("TutorialController").AddComponent<TutorialController>();
        // Three glows, so SetGlow accepts indexes 0 to 2.
        tutorialController.glows = new GameObject[3];
        for (int i = 0; i < tutorialController.glows.Length; i++)
            tutorialController.glows[i] = new GameObject("TutorialGlow" + i);
        // Deactivates every glow, so all three start hidden.
        tutorialController.ClearGlow();

        CardsController cardsController = new GameObject("CardsController").AddComponent<CardsController>();
        // There are six cards, and i % 3 cycles the grades: cards 0 and 3 are Bronze, 1 and 4
        // Silver, and 2 and 5 Gold. DrawCard therefore picks between two cards of each grade. Each
        // card's effect is its index.
        cardsController.cards = new CardBase[6];
        for (int i = 0; i < cardsController.cards.Length; i++)
        {
            cardsController.cards[i] = ScriptableObject.CreateInstance<CardBase>();
            cardsController.cards[i].CardGrade = (ChestGrade)(i % 3);
            cardsController.cards[i].CardEffect = i;
        }

        DebugGeneralCommand generalCommand = ScriptableObject.CreateInstance<DebugGeneralCommand>();
        // The timer's startTime is set when the timer is created.
        generalCommand.timer = ScriptableObject.CreateInstance<StationTimer>();
        // RunCommand tries the holders in this order and runs the first one with a matching CMD_
        // method, so where two holders share a command name, the earlier one wins.
        new GameObject("DebugCommander").AddComponent<DebugCommanderBehaviour>().commandHolders = new AbstractCommanderHolder[]
        {
            ScriptableObject.CreateInstance<DebugGameplayCommand>(),
            generalCommand,
            ScriptableObject.CreateInstance<DebugMapCommand>(),
            ScriptableObject.CreateInstance<DebugNotificationsCommand>(),
            ScriptableObject.CreateInstance<DebugOfferCommand>(),
            ScriptableObject.CreateInstance<DebugPanelsCommand>(),
            ScriptableObject.CreateInstance<DebugLocalAB>(),
        };
    }

    /// <summary>
    /// Runs one typed line on the debug console, then steps a frame; false once no console is left.
    /// </summary>
    public static bool Type(string line)
    {
        // The console is looked up anew on each call rather than kept.
        StationInjector.the.InjectInstance<DebugCommanderBehaviour>().RunCommand(line);
        EngineLoop.Step();
        // The lookup comes after the frame step, so whatever the command did during that frame
        // counts.
        return StationInjector.the.InjectInstance<DebugCommanderBehaviour>() != null;
    }

    private static Text NewText(string name)
    {
        // Each text gets its own GameObject, named as given.
        return new GameObject(name).AddComponent<Text>();
    }
}
