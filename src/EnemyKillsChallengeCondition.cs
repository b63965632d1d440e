/*
 * Challenge goal met after killing a number of enemies that scales with the current challenge
 * wave; kills arrive from onEnemyKill and are saved under the shared int key. Init must run before
 * progress is read, since it computes valueNeeded.
 */
using UnityEngine;
using I2.Loc;
using static StationEventHandler;

[CreateAssetMenu(fileName = "KillEnemies", menuName = "Game/MissionConditions/KillEnemies")]
public class EnemyKillsChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 1;
    public float multiplier = 5;

    private int _killCounter;

    private TavernController tavernController;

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
        // This cache is separate from the base class's private tavernController; Init needs it for
        // currentChallengeWave.
        tavernController = StationInjector.the.InjectInstance<TavernController>();

        // The product is truncated: 7 barbarian units times multiplier 2.5 gives 17.5, stored as
        // 17 kills needed.
        valueNeeded = (int)(ConfigPrefsController.GetUnitsBarbarianAmount(tavernController.currentChallengeWave) * multiplier);

        if (restartValue)
            killCounter = 0;
        else
            _killCounter = PlayerPrefs.GetInt(SAVED_VALUE_KEY_INT, 0);

        // The HasCallback guard keeps repeated Init calls from adding OnEnemyKill more than once;
        // if the goal is already met, TryCompleteCondition removes it again right away.
        if (!onEnemyKill.HasCallback(OnEnemyKill))
            onEnemyKill.AddCallback(OnEnemyKill);

        TryCompleteCondition();
    }

    public void OnEnemyKill()
    {
        killCounter += 1;
        TryCompleteCondition();
    }

    protected override void ConditionCompleted()
    {
        onEnemyKill.RemoveCallback(OnEnemyKill);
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

    public override bool CheckCanBeSet()
    {
        return true;
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }
}
