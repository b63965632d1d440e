using UnityEngine;

/// <summary>
/// The player's experience and levels, and the rate popup.
/// </summary>
public class MainController : MonoBehaviour
{
    private const string RATE_POPUP_PREFAB = "Canvas/CanvasRatePopup";

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    /// <summary>
    /// Adds the experience, then levels up while it reaches the next level's points, the rest
    /// carried over.
    /// </summary>
    public void AddExpAndTryLevelUp(float exp)
    {
        PlayerPrefsController.playerExp += exp;
        while (PlayerPrefsController.playerExp >= PlayerPrefsController.playerExpPoints)
        {
            PlayerPrefsController.playerExp -= PlayerPrefsController.playerExpPoints;
            LevelUp();
        }
    }

    /// <summary>
    /// The next level needs points per level times the new level.
    /// </summary>
    public void LevelUp()
    {
        PlayerPrefsController.playerLevel++;
        PlayerPrefsController.playerExpPoints = ConfigPrefsController.playerExperiencePointsPerLevel * PlayerPrefsController.playerLevel;
        PlayerPrefsController.CheckpointSave();
    }

    public void CreateRateOffer()
    {
        Instantiate(Resources.Load(RATE_POPUP_PREFAB));
    }
}
