/*
 * Debug commands for offers. Init registers SetOfferController with LiveReferenceDelegation so the
 * field receives the OfferController from the injector. The commands then change its remaining
 * time or force an offer instance, while the wave count goes straight to the offerWave key.
 */
using UnityEngine;

[UnityEngine.CreateAssetMenu(fileName = "DebugOfferCommand", menuName = "Debug/Commands/DebugOfferCommand", order = 100)]
public class DebugOfferCommand : AbstractCommanderHolder
{
    private OfferController offerController;

    #region Abstract Implementation

    public override void Init()
    {
        StationInjector.the.LiveReferenceDelegation<OfferController>(new DelegatedInjection(SetOfferController));
    }

    private void SetOfferController(object instance)
    {
        offerController = (OfferController)instance;
    }

    #endregion Abstract Implementation

    #region Debug Methods

    public void CMD_SetOfferTime(float time)
    {
       offerController.timeLeft = time;
    }

    public void CMD_SetOfferWavesCount(int waves)
    {
        // Writes only the PlayerPrefs key; offerController is not touched.
        UnityEngine.PlayerPrefs.SetInt("offerWave", waves);
    }

    public void CMD_ForceOffer()
    {
        // Uses the delegated field without a null check.
        offerController.CreateOfferInstance();
    }
    #endregion  Debug Methods
}
