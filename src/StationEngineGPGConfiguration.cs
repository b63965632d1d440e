using UnityEngine;
using System.Collections.Generic;

public class StationEngineGPGConfiguration : MonoBehaviour {

#if (UNITY_ANDROID)

	[Header("GOOGLE PLAY GAMES")]
	public bool enableGooglePlayGames = true;
	public bool debugGooglePlayGames = false;
	public bool debugGooglePlayGamesDLL = false;
	public bool googlePlayGamesSilentLogIn = true;
	public List<string> leaderboardID = new List<string>();
    public List<string> achievementsID = new List<string>();
    public bool enableCloudSaving = true;

#endif

}
