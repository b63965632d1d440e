/*
 * Challenge goal counting elephant kills from onElephantKill, saved under the shared int key. It
 * is offered only after enough daily challenges are done and when few waves remain in the elephant
 * wave cycle.
 */
using UnityEngine;
using I2.Loc;
using static StationEventHandler;

[CreateAssetMenu(fileName = "KillElephant", menuName = "Game/MissionConditions/KillElephant")]
public class KillElephantChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 1;
    public int dailiesRequirement = 2;
    public int minWaveReq = 3;

    private int _killCounter;

    private int killCounter
    {
        get => _killCounter;
        set
        {
            PlayerPrefs.SetInt(SAVED_VALUE_KEY_INT, value);
            _killCounter = value;
        }
    }

    public override void Init(bool restartValue = false)
    {
        if (restartValue)
            killCounter = 0;
        else
            _killCounter = PlayerPrefs.GetInt(SAVED_VALUE_KEY_INT, 0);

        // Guarded so that repeated Init calls register the handler once; a goal already met
        // unhooks it at once.
        if (!onElephantKill.HasCallback(OnElephantKill))
            onElephantKill.AddCallback(OnElephantKill);

        TryCompleteCondition();
    }

    public override bool CheckCanBeSet()
    {
        // Offers the goal when at least dailiesRequirement dailies are done and at most minWaveReq
        // waves remain in the waveElephantPerWave cycle. With 10 per cycle and playerWave 27, the
        // remainder is 7 and 3 waves are missing, which passes the default of 3; at playerWave 30,
        // the remainder is 0 and 10 are missing.
        TavernController challengeController = StationInjector.the.InjectInstance<TavernController>();
        int currentWaveInState = PlayerPrefsController.playerWave % ConfigPrefsController.waveElephantPerWave;
        int waveMissing = ConfigPrefsController.waveElephantPerWave - currentWaveInState;
        return challengeController.dailiesCompleted >= dailiesRequirement && waveMissing <= minWaveReq;
    }

    public override bool CheckCondition()
    {
        return killCounter >= valueNeeded;
    }

    public override string GetDescriptionText()
    {
        int amountLeft = valueNeeded - killCounter;
        string text = amountLeft == 1 ?
            string.Format(ScriptLocalization.Get(singularDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###")) :
            string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###"));

        return text;
    }

    public override float GetProgress()
    {
        return (float)_killCounter / valueNeeded;
    }

    protected override void ConditionCompleted()
    {
        onElephantKill.RemoveCallback(OnElephantKill);
    }

    public void OnElephantKill()
    {
        killCounter += 1;
        TryCompleteCondition();
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }
}
