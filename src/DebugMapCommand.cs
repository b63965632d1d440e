/*
 * Debug commands that edit map progress, namely the conquered flag and the star count of each
 * city, with every change followed by SaveCitiesConquered. The range commands clamp their bound to
 * an array length, and the All variants pass that length as the bound.
 */
using UnityEngine;

[UnityEngine.CreateAssetMenu(fileName = "DebugMapCommand", menuName = "Debug/Commands/DebugMapCommand", order = 100)]
public class DebugMapCommand : AbstractCommanderHolder
{
    #region Abstract Implementation

    public override void Init()
    {

    }

    #endregion Abstract Implementation

    #region Debug Methods

    public void CMD_ConquerCity(int cityIndex)
    {
        // There is no bounds check, so cityIndex must be valid for CitiesConquered.
        PlayerPrefsController.CitiesConquered[cityIndex] = true;
        PlayerPrefsController.SaveCitiesConquered();
    }

    public void CMD_ConquerCitiesTo(int cityIndex)
    {
        // Starts at 1, so city 0 is never changed. For example, cityIndex 4 conquers cities 1 to
        // 3, and larger values are clamped to the array length.
        for(int i = 1; i < Mathf.Clamp(cityIndex, 1, PlayerPrefsController.CitiesConquered.Length); i++)
        {
            PlayerPrefsController.CitiesConquered[i] = true;
        }

        PlayerPrefsController.SaveCitiesConquered();
    }

    public void CMD_ConquerAllCities()
    {
        CMD_ConquerCitiesTo(PlayerPrefsController.CitiesConquered.Length);
    }

    public void CMD_ReleaseCity(int cityIndex)
    {
        PlayerPrefsController.CitiesConquered[cityIndex] = false;

        PlayerPrefsController.SaveCitiesConquered();
    }

    public void CMD_ReleaseCitiesTo(int cityIndex)
    {
        // Like the conquer loop, this starts at 1 and leaves city 0 as it is.
        for (int i = 1; i < Mathf.Clamp(cityIndex, 1, PlayerPrefsController.CitiesStars.Length); i++)
        {
            PlayerPrefsController.CitiesConquered[i] = false;
        }

        PlayerPrefsController.SaveCitiesConquered();
    }

    public void CMD_ReleaseAllCities()
    {
        CMD_ReleaseCitiesTo(PlayerPrefsController.CitiesConquered.Length);
    }

    public void CMD_DefendCitiesTo(int cityIndex)
    {
        // Starts at 0, unlike the conquer loops, and gives 3 stars to each city below the bound,
        // so 2 covers cities 0 and 1.
        for (int i = 0; i < Mathf.Clamp(cityIndex, 0, PlayerPrefsController.CitiesStars.Length); i++)
        {
            PlayerPrefsController.CitiesStars[i] = 3;
        }

        PlayerPrefsController.SaveCitiesConquered();
    }

    public void CMD_DefendAllCities()
    {
        CMD_DefendCitiesTo(PlayerPrefsController.CitiesStars.Length);
    }

    public void CMD_RemoveDefenceTo(int cityIndex)
    {
        for (int i = 0; i < Mathf.Clamp(cityIndex, 0, PlayerPrefsController.CitiesConquered.Length); i++)
        {
            // Sets zero stars on cities below the clamped bound, starting from city 0.
            PlayerPrefsController.CitiesStars[i] = 0;
        }

        PlayerPrefsController.SaveCitiesConquered();
    }

    public void CMD_RemoveAllDefences()
    {
        CMD_RemoveDefenceTo(PlayerPrefsController.CitiesStars.Length);
    }

    #endregion  Debug Methods
}
