using UnityEngine;

/// <summary>
/// The engine's services for the game: it starts its components when the scene starts and hands
/// the game's saves to the cloud.
/// </summary>
public class StationEngine : MonoBehaviour {

	public bool debug = false;

	void Awake() {
		StationInjector.the.Register(this);
	}

	void Start() {
		GetComponent<StationEngineLocalNotifications>().Initialize(this, debug);
		GetComponent<StationEngineRemoteConfigRetriever>().Initialize(this, debug);
	}

	public void CloudSaveGame(string data) {
		CloudSaveServer.Save(data);
	}
}
