using System;

/// <summary>
/// Schedules the game's local notifications on the device.
/// </summary>
public class StationEngineLocalNotifications : AbstractStationEngineComponent {

	void Awake() {
		StationInjector.the.Register(this);
	}

	public void Initialize(StationEngine stationEngine, bool isDebugEnabled) {
		this.stationEngine = stationEngine;
		debugEnabled = isDebugEnabled;
		status = ComponentStatus.INITIALIZED;
	}

	/// <summary>
	/// The notification shows after the given seconds.
	/// </summary>
	public void SetNotification(int seconds, string title, string body, int id) {
		LocalNotificationsDevice.Schedule(id, title, body, TimeSpan.FromSeconds(seconds));
		TryLogDebugInfo("LOCAL NOTIFICATIONS - Notification " + id + " set in " + seconds + " seconds");
	}
}
