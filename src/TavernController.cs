using UnityEngine;

/// <summary>
/// The tavern, where the daily challenges are given; a challenge sets challengeActive back to 0
/// once completed.
/// </summary>
public class TavernController : MonoBehaviour
{
    public int challengeActive;
    public int currentChallengeWave;
    public int dailiesCompleted;

    void Awake()
    {
        StationInjector.the.Register(this);
    }
}
