/*
 * Challenge goal counting wall archer upgrades reported by onUpgradeWallArcher, saved under the
 * shared int key. It is offered only while WallLvl, reached through the static imports, lies
 * within an inclusive level range.
 */
using UnityEngine;
using static StationEventHandler;
using static PlayerPrefsController;
using I2.Loc;

[CreateAssetMenu(fileName = "UpgradeWallArcher", menuName = "Game/MissionConditions/UpgradeWallArcher")]
public class UpgradeWallArcherChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 1;
    public int minLvlReq = 5;
    public int maxLvlReq = 50;

    private int _upgradeCounter;

    private int upgradeCounter
    {
        get => _upgradeCounter;
        set
        {
            PlayerPrefs.SetInt(SAVED_VALUE_KEY_INT, value);
            _upgradeCounter = value;
        }
    }

    public override void Init(bool restartValue = false)
    {
        if (restartValue)
            upgradeCounter = 0;
        else
            _upgradeCounter = PlayerPrefs.GetInt(SAVED_VALUE_KEY_INT, 0);

        if (!onUpgradeWallArcher.HasCallback(OnUpgradeWallArcher))
            onUpgradeWallArcher.AddCallback(OnUpgradeWallArcher);

        TryCompleteCondition();
    }

    public override bool CheckCanBeSet()
    {
        // The defaults allow wall levels 5 through 50; level 4 or 51 rejects the goal.
        return WallLvl >= minLvlReq && WallLvl <= maxLvlReq;
    }

    public override bool CheckCondition()
    {
        return upgradeCounter >= valueNeeded;
    }

    public override string GetDescriptionText()
    {
        int amountLeft = valueNeeded - upgradeCounter;
        // The remaining count picks the key: 1 left selects the singular text, and 0 or any other
        // value selects the plural.
        string text = amountLeft == 1 ?
            string.Format(ScriptLocalization.Get(singularDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###")) :
            string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###"));

        return text;
    }

    public override float GetProgress()
    {
        return (float)_upgradeCounter / valueNeeded;
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }

    public void OnUpgradeWallArcher()
    {
        // The setter saves the new count before completion is checked.
        upgradeCounter += 1;
        TryCompleteCondition();
    }

    protected override void ConditionCompleted()
    {
        onUpgradeWallArcher.RemoveCallback(OnUpgradeWallArcher);
    }
}
