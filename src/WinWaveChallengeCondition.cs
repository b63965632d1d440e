/*
 * Challenge goal met after winning a set number of waves, counted from onWaveWon and saved under
 * the shared int key; it can always be offered.
 */
using UnityEngine;
using static StationEventHandler;
using I2.Loc;

[CreateAssetMenu(fileName = "WinWaves", menuName = "Game/MissionConditions/WinWaves")]
public class WinWaveChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 5;

    private int _wavesWon;

    private int wavesWon
    {
        get => _wavesWon;
        set
        {
            PlayerPrefs.SetInt(SAVED_VALUE_KEY_INT, value);
            _wavesWon = value;
        }
    }

    public override bool CheckCondition()
    {
        return wavesWon >= valueNeeded;
    }

    public override void Init(bool restartValue = false)
    {
        if (restartValue)
            wavesWon = 0;
        else
            _wavesWon = PlayerPrefs.GetInt(SAVED_VALUE_KEY_INT, 0);

        if (!onWaveWon.HasCallback(OnWaveWon))
            onWaveWon.AddCallback(OnWaveWon);

        // A saved count already at valueNeeded completes here, which dispatches onCompleted and
        // removes the handler just added.
        TryCompleteCondition();
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }

    public override float GetProgress()
    {
        // Three wins against the default 5 give 0.6.
        return (float)wavesWon / valueNeeded;
    }

    protected override void ConditionCompleted()
    {
        onWaveWon.RemoveCallback(OnWaveWon);
    }

    public override string GetDescriptionText()
    {
        int amountLeft = valueNeeded - wavesWon;
        string text = amountLeft == 1 ?
            string.Format(ScriptLocalization.Get(singularDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###")) :
            string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###"));

        return text;
    }

    public override bool CheckCanBeSet()
    {
        return true;
    }

    public void OnWaveWon()
    {
        // Each won wave adds one, and the count is saved before the completion check.
        wavesWon += 1;
        TryCompleteCondition();
    }
}
