using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade panel and its exclamation mark.
/// </summary>
public class UIController : MonoBehaviour
{
    public Text upgradeWallText;
    public GameObject exclamationUnits;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    /// <summary>
    /// Shows the wall's level and the price of its next upgrade.
    /// </summary>
    public void UpdateUIUpgrade()
    {
        float price = BalancePrefsController.price_Walls[PlayerPrefsController.WallLvl];
        upgradeWallText.text = "Wall " + PlayerPrefsController.WallLvl + ": " + StationFormatter.FormatNumber(price, "###");
    }

    /// <summary>
    /// The mark shows while the player's money pays the wall's next upgrade.
    /// </summary>
    public void UpdateExclamationUnits()
    {
        exclamationUnits.SetActive(PlayerPrefsController.playerMoney >= BalancePrefsController.price_Walls[PlayerPrefsController.WallLvl]);
    }
}
