/// <summary>
/// Editor-created debug command asset that edits player progression directly: experience, level,
/// wave, gold, gems, hero levels, mercenary unlocks, general techs and cards. Most commands write
/// static fields on PlayerPrefsController and sometimes mirror them into PlayerPrefs under fixed
/// keys. They then ask a controller resolved through StationInjector to refresh, skipping that step
/// when the injector returns null. Init does nothing, so each command resolves its controllers when
/// it is called instead of caching them.
/// </summary>
[UnityEngine.CreateAssetMenu(fileName = "DebugGameplayCommand", menuName = "Debug/Commands/DebugGameplayCommand", order = 100)]
public class DebugGameplayCommand : AbstractCommanderHolder
{
    #region Abstract Implementation

    public override void Init()
    {

    }

    #endregion Abstract Implementation

    #region Debug Methods

    /// <summary>
    /// Shared by the experience commands. It passes the amount to
    /// MainController.AddExpAndTryLevelUp, so a level-up depends on that call, and nothing happens
    /// when no MainController is registered.
    /// </summary>
    private void tryLevelUp(float experience)
    {
        MainController controller = StationInjector.the.InjectInstance<MainController>();

        if(controller != null) controller.AddExpAndTryLevelUp(experience);
    }
     
    public void CMD_IncrementExperience()
    {
        // Adds a fixed 10 experience per call.
        tryLevelUp(10);
    }

    public void CMD_SetExperience(float value)
    {
        // Both the saved key and the in-memory value are written first, then 0 is passed so the
        // level-up check runs on the new total without adding more.
        UnityEngine.PlayerPrefs.SetFloat("playerExp", value);
        PlayerPrefsController.playerExp = value;
        tryLevelUp(0);
    }

    public void CMD_IncrementLevel()
    {
        // Goes through MainController.LevelUp, unlike CMD_SetLevel, which writes the fields
        // directly.
        MainController controller = StationInjector.the.InjectInstance<MainController>();

        if(controller != null) controller.LevelUp();
    }

    public void CMD_SetLevel(int level)
    {
        // Experience resets to 0 and experience points are derived as points per level times
        // level, so with 50 points per level, level 4 gives 200.
        PlayerPrefsController.playerLevel = level;
        PlayerPrefsController.playerExp = 0;
        PlayerPrefsController.playerExpPoints = ConfigPrefsController.playerExperiencePointsPerLevel * level;

        // Level and experience are written to their PlayerPrefs keys explicitly before
        // CheckpointSave runs.
        UnityEngine.PlayerPrefs.SetInt("playerLevel", PlayerPrefsController.playerLevel);
        UnityEngine.PlayerPrefs.SetFloat("playerExp", PlayerPrefsController.playerExp);

        PlayerPrefsController.CheckpointSave();
    }

    public void CMD_IncrementWave()
    {
        // The wave changes in memory only, with no PlayerPrefs write, and the top bar is redrawn
        // so the new number shows.
        PlayerPrefsController.playerWave++;
        
        UIWaveController controller = StationInjector.the.InjectInstance<UIWaveController>();

        if(controller != null) controller.UpdateTopBar();
    }

    public void CMD_SetWave(int wave)
    {
        // Same refresh as CMD_IncrementWave, but with an absolute value and no range check.
        PlayerPrefsController.playerWave = wave;

        UIWaveController controller = StationInjector.the.InjectInstance<UIWaveController>();

        if(controller != null) controller.UpdateTopBar();
    }

    public void CMD_IncrementGold()
    {
        // Adds a fixed 1000 gold to the in-memory value, with no save call after it.
        PlayerPrefsController.playerMoney += 1000;
    }

    public void CMD_SetGold(float gold)
    {
        PlayerPrefsController.playerMoney = gold;
    }

    public void CMD_IncrementCurrency()
    {
        // Adds a fixed 100 gems, in memory only, as with gold.
        PlayerPrefsController.playerGems += 100;
    }

    public void CMD_SetCurrency(int currency)
    {
        PlayerPrefsController.playerGems = currency;
    }

    public void CMD_UnlockHeroes(int level)
    {
        // Every slot in heroeLvl gets the same level, and each is mirrored to heroLevel_ plus its
        // index, e.g. heroLevel_0, heroLevel_1.
        for(int i = 0; i < PlayerPrefsController.heroeLvl.Length; i++)
        {
            PlayerPrefsController.heroeLvl[i] = level;
            UnityEngine.PlayerPrefs.SetInt("heroLevel_" + i, level);
        }

        // The first two selection slots are forced to two fixed heroes, and their enum values are
        // stored as ints under heroSelected_0 and heroSelected_1.
        PlayerPrefsController.heroeSelected[0] = HeroeType.Arcani;
        PlayerPrefsController.heroeSelected[1] = HeroeType.BarbarianCommander;

        UnityEngine.PlayerPrefs.SetInt("heroSelected_0", (int)PlayerPrefsController.heroeSelected[0]);
        UnityEngine.PlayerPrefs.SetInt("heroSelected_1", (int)PlayerPrefsController.heroeSelected[1]);

        PlayerPrefsController.SaveBoughtBuilding();

        // After saving, UpgradesController rebuilds its structures with true; this is skipped if
        // none is registered.
        UpgradesController controller = StationInjector.the.InjectInstance<UpgradesController>();

        if(controller != null) controller.SetInitialStructure(true);
    }

    public void CMD_UnlockMercenaries(int mercenaryIndex)
    {
        // Unlocks a prefix: slots below mercenaryIndex become true and the rest false, so 3
        // unlocks slots 0 to 2, and 0 or less locks all. No save call follows.
        for(int i = 0; i < PlayerPrefsController.UnitsTechMercenary.Length; i++)
        {
                PlayerPrefsController.UnitsTechMercenary[i] = i < mercenaryIndex;
        }
    }

    public void CMD_ForceMoneyForVideo()
    {
        // The loaded prefab is used without a null check, so it must exist in Resources and carry
        // a MoneyForVideo component for SetData to be reached.
        UnityEngine.GameObject instance = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Canvas/CanvasMoneyForVideo")) as UnityEngine.GameObject;
        MoneyForVideo moneyForVideo = instance.GetComponent<MoneyForVideo>();
        moneyForVideo.SetData();
    }

    public void CMD_ForceVideoRewardDamage()
    {
        // Unlike the money popup, no setup call follows the instantiation.
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Canvas/CanvasDamageForVideo"));
    }

    public void CMD_ForceRatePopup()
    {
        // Skips creating the offer when no MainController is registered.
        MainController controller = StationInjector.the.InjectInstance<MainController>();

        if (controller != null)
        {
            controller.CreateRateOffer();
        }
    }

    /// <summary>
    /// Each group is clamped to 0 up to its own max, so one level value suits every tech.
    /// </summary>
    public void CMD_AllHeroHabilities(int level)
    {
        //Base techs
        PlayerPrefsController.GeneralTechBase_TowerDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        // As an example, with a base max of 5, level 8 stores 5 and level -2 stores 0, and the
        // army and power groups clamp to their own maxima in the same way.
        PlayerPrefsController.GeneralTechBase_CatapultDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        PlayerPrefsController.GeneralTechBase_WallHp = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        PlayerPrefsController.GeneralTechBase_ArchersDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        PlayerPrefsController.GeneralTechBase_ArchersRange = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        PlayerPrefsController.GeneralTechBase_IncomeColony = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        PlayerPrefsController.GeneralTechBase_IncomeKill = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);
        PlayerPrefsController.GeneralTechBase_ExperienceKill = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalBaseMaxUpgrade);

        //Army techs
        PlayerPrefsController.GeneralTechArmy_MeleeDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_RangedDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_SiegeDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_SiegeHealth = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_SpawnCooldown = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_HeroHealth = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_HeroDamage = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);
        PlayerPrefsController.GeneralTechArmy_MercenaryCost = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalArmyMaxUpgrade);

        //Power techs
        PlayerPrefsController.GeneralTechPowers_WarCry = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalPowerMaxUpgrade);
        PlayerPrefsController.GeneralTechPowers_CatapultsShower = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalPowerMaxUpgrade);
        PlayerPrefsController.GeneralTechPowers_ArchersShower = UnityEngine.Mathf.Clamp(level, 0, ConfigPrefsController.generalPowerMaxUpgrade);

        // The save runs only after all three groups are set, and UpdateSkills is then called once.
        PlayerPrefsController.SaveBoughtGeneralTech();
        PlayerPrefsController.UpdateSkills();
    }

    /// <summary>
    /// Helper method; draws cards to debug player prefs
    /// </summary>
    /// <param name="count"></param>
    /// <param name="chestGrade"></param>
    private void DrawCards(int count, ChestGrade chestGrade)
    {
        // The controller is resolved once; when it is missing, nothing is drawn and nothing is
        // saved.
        CardsController controller = StationInjector.the.InjectInstance<CardsController>();

        if(controller != null)
        {
            for(int i = 0; i < count; i++)
            {
                // Each card's grade and effect are appended to two parallel lists, so entries at
                // the same index describe one card. A count of 0 or less draws nothing but still
                // saves.
                CardBase drawn = controller.DrawCard(chestGrade);

                PlayerPrefsController.cardGradeArray.Add(drawn.CardGrade);
                PlayerPrefsController.cardEffectArray.Add(drawn.CardEffect);
            }

            PlayerPrefsController.SaveCards();
        }
    }

    public void CMD_AddBronzeCards(int count)
    {
        // The three card commands differ only in the chest grade they pass to DrawCards.
        DrawCards(count, ChestGrade.Bronze);
    }

    public void CMD_AddSilverCards(int count)
    {
        DrawCards(count, ChestGrade.Silver);
    }

    public void CMD_AddGoldCards(int count)
    {
        DrawCards(count, ChestGrade.Gold);
    }

    #endregion  Debug Methods
}
