/*
 * Challenge goal met after a number of city conquests counted from onConquerCity. The count is
 * saved under the shared int key, so Init without a restart resumes from it. The goal is offered
 * only while the player's total of conquered cities falls within a set range.
 */
using UnityEngine;
using I2.Loc;
using static StationEventHandler;

[CreateAssetMenu(fileName = "ConquerCity", menuName = "Game/MissionConditions/ConquerCity")]
public class ConquerCityChallengeCondition : AbstractChallengeCondition
{
    public int valueNeeded = 1;
    public int minCitiesConqueredReq = 5;
    public int maxCitiesConqueredReq = 35;

    private int _citiesConquered;

    private int citiesConquered
    {
        get => _citiesConquered;
        set
        {
            PlayerPrefs.SetInt(SAVED_VALUE_KEY_INT, value);
            _citiesConquered = value;
        }
    }

    public override void Init(bool restartValue = false)
    {
        if (restartValue)
            citiesConquered = 0;
        else
            _citiesConquered = PlayerPrefs.GetInt(SAVED_VALUE_KEY_INT, 0);

        if (!onConquerCity.HasCallback(OnConquerCity))
            onConquerCity.AddCallback(OnConquerCity);

        TryCompleteCondition();
    }

    public override bool CheckCanBeSet()
    {
        // This local count of true entries shadows the citiesConquered property; with the
        // defaults, 5 to 35 conquered cities inclusive allow the goal, while 4 or 36 do not.
        int citiesConquered = 0;
        for (int i = 0; i < PlayerPrefsController.CitiesConquered.Length; i++)
        {
            if (PlayerPrefsController.CitiesConquered[i])
                citiesConquered++;
        }

        return citiesConquered >= minCitiesConqueredReq && citiesConquered <= maxCitiesConqueredReq;
    }

    public override bool CheckCondition()
    {
        return citiesConquered >= valueNeeded;
    }

    public override string GetDescriptionText()
    {
        int amountLeft = valueNeeded - citiesConquered;
        // Picks the singular key only when exactly one remains; with valueNeeded 3 and 1
        // conquered, 2 remain and the plural key is used.
        string text = amountLeft == 1 ?
            string.Format(ScriptLocalization.Get(singularDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###")) :
            string.Format(ScriptLocalization.Get(conditionDescriptionKey), StationFormatter.FormatNumber(amountLeft, "###"));

        return text;
    }

    public void OnConquerCity()
    {
        citiesConquered += 1;
        TryCompleteCondition();
    }

    public override float GetProgress()
    {
        return (float)_citiesConquered / valueNeeded;
    }

    protected override void ConditionCompleted()
    {
        onConquerCity.RemoveCallback(OnConquerCity);
    }

    public override int GetValueNeeded()
    {
        return valueNeeded;
    }
}
