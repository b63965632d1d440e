using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that offers money for watching a video.
/// </summary>
public class MoneyForVideo : MonoBehaviour
{
    public float money;

    /// <summary>
    /// The video gives the current wave's barbarian income.
    /// </summary>
    public void SetData()
    {
        int wave = PlayerPrefsController.playerWave;
        money = ConfigPrefsController.GetWaveBarbarianIncomeMoney(wave, ConfigPrefsController.GetUnitsBarbarianAmount(wave));
        GetComponent<Text>().text = StationFormatter.FormatNumber(money, "###");
    }
}
