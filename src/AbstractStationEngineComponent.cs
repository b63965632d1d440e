using UnityEngine;

/// <summary>
/// Base of StationEngine's components: each tells its status, and logs while debug is on.
/// </summary>
public abstract class AbstractStationEngineComponent : MonoBehaviour {

	public ComponentStatus status;
	public StationEngine stationEngine;
	public bool debugEnabled = false;

	protected void TryLogDebugInfo(string message) {
		if (debugEnabled)
			Debug.Log(message);
	}

	protected void TryLogDebugError(string message) {
		if (debugEnabled)
			Debug.LogError(message);
	}
}
