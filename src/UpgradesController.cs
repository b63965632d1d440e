using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The castle's structure as the player has built it, with the selected heroes.
/// </summary>
public class UpgradesController : MonoBehaviour
{
    public Text castleText;
    public Text heroesText;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    /// <summary>
    /// Sets up the castle from the player's building levels and, when withHeroes is true, the
    /// selected heroes with their levels too.
    /// </summary>
    public void SetInitialStructure(bool withHeroes)
    {
        castleText.text = "Wall " + PlayerPrefsController.WallLvl + ", Archers " + PlayerPrefsController.ArchersLvl;

        if (withHeroes)
            heroesText.text = string.Join(", ", PlayerPrefsController.heroeSelected.Select(hero => hero + " " + PlayerPrefsController.heroeLvl[(int)hero - 1]));
    }
}
