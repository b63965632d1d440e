/*
 * Debug commands for local notifications. Init asks the injector for
 * StationEngineLocalNotifications, delivered through SetNotificationEngine. The commands then log
 * its status or schedule a test notification, and they use the field without a null check, so it
 * must be set before any command runs.
 */
using UnityEngine;

[UnityEngine.CreateAssetMenu(fileName = "DebugNotificationsCommand", menuName = "Debug/Commands/DebugNotificationsCommand", order = 100)]
public class DebugNotificationsCommand : AbstractCommanderHolder
{
    /// <summary>
    /// Set only by SetNotificationEngine.
    /// </summary>
    private StationEngineLocalNotifications stationEngineLocalNotifications;

    #region Abstract Implementation

    public override void Init()
    {
        StationInjector.the.TryOrDelegateInjection<StationEngineLocalNotifications>(new DelegatedInjection(SetNotificationEngine));
    }

    private void SetNotificationEngine(object engine)
    {
        stationEngineLocalNotifications = (StationEngineLocalNotifications)engine;
    }

    #endregion Abstract Implementation

    #region Debug Methods

    public void CMD_CheckNotificationStatus()
    {
        Debug.Log("Notification Status: " + stationEngineLocalNotifications.status);
    }

    public void CMD_TestNotification1Second()
    {
        stationEngineLocalNotifications.SetNotification(1, "Test Notification", "This took 1 second", 0);
    }

    public void CMD_TestNotificationXSecond(int seconds)
    {
        // The delay comes first and the message is built from it, so 5 gives "This took 5 second";
        // the last argument is 0, as in the one-second test.
        stationEngineLocalNotifications.SetNotification(seconds, "Test Notification", "This took " + seconds + " second", 0);
    }
    #endregion  Debug Methods
}
