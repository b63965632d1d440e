/*
 * Base for challenge goals kept as assets: a subclass loads or resets a counter in Init,
 * subscribes a handler to a game event, and calls TryCompleteCondition after each change. Once
 * CheckCondition holds, the subclass unhooks its handler, onCompleted is dispatched and the
 * tavern's challengeActive is set to 0.
 */
using UnityEngine;

public abstract class AbstractChallengeCondition : ScriptableObject
{
    /// <summary>
    /// The integer-counted subclasses all save under SAVED_VALUE_KEY_INT and the money goal under
    /// SAVED_VALUE_KEY, so each key holds one goal's progress at a time.
    /// </summary>
    public const string SAVED_VALUE_KEY = "ChallengeConditionSavedValue";
    public const string SAVED_VALUE_KEY_INT = "ChallengeConditionSavedValueInt";

    public StationSignal onCompleted = new StationSignal();

    public string conditionDescriptionKey = string.Empty;
    public string singularDescriptionKey = string.Empty;

    protected StationEventHandler stationEventHandler;
    public abstract void Init(bool restartValue = false);
    public abstract bool CheckCondition();

    /// <summary>
    /// Reruns CheckCondition on every read.
    /// </summary>
    public bool running => !CheckCondition();

    
    public abstract float GetProgress();
    public abstract int GetValueNeeded();
    public abstract string GetDescriptionText();

    public abstract bool CheckCanBeSet();

    protected abstract void ConditionCompleted();

    private TavernController tavernController;

    public void TryCompleteCondition()
    {
        if (CheckCondition())
        {
            ConditionCompleted();
            onCompleted.Dispatch();

            if (tavernController != null || StationInjector.the.TryInjectInstance(out tavernController))
                tavernController.challengeActive = 0;
        }
    }
}
