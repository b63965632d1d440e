/*
 * Challenge goal counting wall upgrades from onUpgradeWall, saved under the int key that the
 * conditions share, and offered only for a WallLvl within minLvlReq to maxLvlReq.
 */
using UnityEngine;
using static StationEventHandler;
using static PlayerPrefsController;
using I2.Loc;

[CreateAssetMenu(fileName = "UpgradeWall", menuName = "Game/MissionConditions/UpgradeWall")]
public class UpgradeWallChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 2;
    public int minLvlReq = 10;
    public int maxLvlReq = 70;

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

        if (!onUpgradeWall.HasCallback(OnUpgradeWall))
            onUpgradeWall.AddCallback(OnUpgradeWall);

        // Runs after the handler is registered, so a goal already met on load completes and
        // unhooks at once.
        TryCompleteCondition();
    }

    public override bool CheckCanBeSet()
    {
        // The defaults accept wall levels 10 to 70 inclusive.
        return WallLvl >= minLvlReq && WallLvl <= maxLvlReq;
    }

    public override bool CheckCondition()
    {
        return upgradeCounter >= valueNeeded;
    }

    public override string GetDescriptionText()
    {
        int amountLeft = valueNeeded - upgradeCounter;
        // With the default valueNeeded 2 and nothing done, 2 remain and the plural key is used;
        // after one upgrade, the singular key is used.
        string text = amountLeft == 1 ?
            string.Format(ScriptLocalization.Get(singularDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###")) :
            string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###"));

        return text;
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }

    protected override void ConditionCompleted()
    {
        onUpgradeWall.RemoveCallback(OnUpgradeWall);
    }

    public void OnUpgradeWall()
    {
        upgradeCounter += 1;
        TryCompleteCondition();
    }

    public override float GetProgress()
    {
        // Zero progress gives 0; two upgrades against the default 2 give 1.
        return (float)_upgradeCounter / valueNeeded;
    }
}
