using System;
using UnityEngine;

/// <summary>
/// Timer asset that counts from the moment it was last restarted.
/// </summary>
[CreateAssetMenu(fileName = "StationTimer", menuName = "StationEngine/Timer")]
public class StationTimer : ScriptableObject
{
	public DateTime startTime = DateTime.Now;

	public void Restart()
	{
		startTime = DateTime.Now;
	}
}
