/*
 * Challenge goal met once the money reported by onMoneyGained adds up to a target taken from the
 * current challenge wave's barbarian income. Unlike the integer-counted goals, progress is a float
 * saved under the float key.
 */
using UnityEngine;
using static StationEventHandler;
using I2.Loc;

[CreateAssetMenu(fileName = "MoneyGained", menuName = "Game/MissionConditions/MoneyGained")]
public class MoneyGainedChallengeCondition : AbstractChallengeCondition
{
    public float valueNeeded = 1;
    public float multiplier = 5;

    private float _moneyGained;

    private TavernController tavernController;

    private float moneyGained
    {
        get => _moneyGained;
        set
        {
            PlayerPrefs.SetFloat(SAVED_VALUE_KEY, value);
            _moneyGained = value;
        }
    }

    public override void Init(bool restartValue = false)
    {
        if (restartValue)
            moneyGained = 0;
        else
            _moneyGained = PlayerPrefs.GetFloat(SAVED_VALUE_KEY, 0);

        // Needs the injected tavern controller for currentChallengeWave.
        tavernController = StationInjector.the.InjectInstance<TavernController>();
        int unitsAmount = ConfigPrefsController.GetUnitsBarbarianAmount(tavernController.currentChallengeWave);
        // Only the income is truncated before the multiplier: income 123.7 becomes 123, and times
        // 5 that gives 615.
        valueNeeded = (int)ConfigPrefsController.GetWaveBarbarianIncomeMoney(tavernController.currentChallengeWave, unitsAmount) * multiplier;

        if (!onMoneyGained.HasCallback(OnMoneyGained))
            onMoneyGained.AddCallback(OnMoneyGained);

        TryCompleteCondition();
    }

    public void OnMoneyGained(float gained)
    {
        moneyGained += gained;
        TryCompleteCondition();
    }

    protected override void ConditionCompleted()
    {
        onMoneyGained.RemoveCallback(OnMoneyGained);
    }

    public override bool CheckCondition()
    {
        return moneyGained >= valueNeeded;
    }

    public override string GetDescriptionText()
    {
        // Always uses the plural description key with the remaining amount.
        return string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(valueNeeded - moneyGained, "###"));
    }

    public override float GetProgress()
    {
        return _moneyGained / valueNeeded;
    }

    public override bool CheckCanBeSet()
    {
        return true;
    }

    /// <summary>
    /// Truncates the float target, so 676.5 reports 676.
    /// </summary>
    public override int GetValueNeeded()
    {
        return (int)valueNeeded;
    }
}
