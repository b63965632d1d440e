using UnityEngine;

/// <summary>
/// The time-limited offer.
/// </summary>
public class OfferController : MonoBehaviour
{
    private const string OFFER_PREFAB = "Canvas/CanvasOffer";

    public float timeLeft;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    /// <summary>
    /// Shows the offer's popup for the offer's whole duration.
    /// </summary>
    public void CreateOfferInstance()
    {
        Instantiate(Resources.Load(OFFER_PREFAB));
        timeLeft = ConfigPrefsController.offerDuration;
    }
}
