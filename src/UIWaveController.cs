/*
 * Writes the player's wave into the top bar's text, which GameScene assigns, and registers itself
 * with StationInjector when it wakes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top bar's wave.
/// </summary>
public class UIWaveController : MonoBehaviour
{
    public Text waveText;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    public void UpdateTopBar()
    {
        waveText.text = "Wave " + PlayerPrefsController.playerWave;
    }
}
