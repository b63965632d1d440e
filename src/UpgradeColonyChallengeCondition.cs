/*
 * Challenge goal counting colony upgrades from onColonyUpgrade, saved under the shared int key so
 * an Init without a restart resumes the count. It is offered only while the player has conquered
 * fewer than maxCitiesPossible cities.
 */
using UnityEngine;
using static StationEventHandler;
using static PlayerPrefsController;
using I2.Loc;

[CreateAssetMenu(fileName = "UpgradeColonies", menuName = "Game/MissionConditions/UpgradeColonies")]
public class UpgradeColonyChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 5;
    public int maxCitiesPossible = 80;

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

    public override bool CheckCanBeSet()
    {
        // Counts true entries in the saved conquered-city flags; with the default 80, 79 conquered
        // cities still allow the goal and 80 do not.
        int citiesConquered = 0;
        for (int i = 0; i < PlayerPrefsController.CitiesConquered.Length; i++)
            citiesConquered += PlayerPrefsController.CitiesConquered[i] ? 1 : 0;

        return citiesConquered < maxCitiesPossible;
    }

    public override bool CheckCondition()
    {
        return upgradeCounter >= valueNeeded;
    }

    public override string GetDescriptionText()
    {
        int amountLeft = valueNeeded - upgradeCounter;
        // With the default valueNeeded 5 and 4 upgrades, one remains and the singular key is
        // chosen.
        string text = amountLeft == 1 ?
            string.Format(ScriptLocalization.Get(singularDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###")) :
            string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###"));

        return text;
    }

    public override void Init(bool restartValue = false)
    {
        if (restartValue)
            upgradeCounter = 0;
        else
            _upgradeCounter = PlayerPrefs.GetInt(SAVED_VALUE_KEY_INT, 0);

        // Registration is skipped when the handler is already present, so repeated Init calls add
        // it once.
        if (!onColonyUpgrade.HasCallback(OnColonyUpgrade))
            onColonyUpgrade.AddCallback(OnColonyUpgrade);

        TryCompleteCondition();
    }

    public override float GetProgress()
    {
        return (float)_upgradeCounter / valueNeeded;
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }

    protected override void ConditionCompleted()
    {
        onColonyUpgrade.RemoveCallback(OnColonyUpgrade);
    }

    /// <summary>
    /// Each event adds one, saves the count and checks completion.
    /// </summary>
    void OnColonyUpgrade()
    {
        upgradeCounter += 1;
        TryCompleteCondition();
    }
}
