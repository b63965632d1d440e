/*
 * Inspector settings for Game Center: on and debug switches, and the leaderboard and achievement
 * identifier lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class StationEngineGameCenterConfiguration : MonoBehaviour {

	[Header("GAME CENTER")]
	public bool enableGameCenter = true;
	public bool debugGameCenter = false;
	public List<string> leaderboardID = new List<string>();
	public List<string> achievementsID = new List<string>();

}
