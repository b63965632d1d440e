using UnityEngine;
using Firebase.Analytics;

/// <summary>
/// Sends the game's analytics events and user properties to Firebase.
/// </summary>
public class StationEngineFirebase : MonoBehaviour {

	private const string UNIQUE_ANALITIC_KEY = "uniqueAnalitic_";

	void Awake() {
		StationInjector.the.Register(this);
	}

	/// <summary>
	/// Sends the event only the first time its name is sent; the names sent are kept in PlayerPrefs.
	/// </summary>
	public void SendUniqueAnalitic(string name, float value) {
		if (PlayerPrefs.GetInt(UNIQUE_ANALITIC_KEY + name, 0) == 1)
			return;

		PlayerPrefs.SetInt(UNIQUE_ANALITIC_KEY + name, 1);
		FirebaseAnalytics.LogEvent(name, "value", value);
	}

	public void SetUserProp(string name, string value) {
		FirebaseAnalytics.SetUserProperty(name, value);
	}
}
