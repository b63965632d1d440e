/*
 * Data asset describing one challenge wave: faction, unit positions, per-unit level and type
 * arrays, duration and difficulty.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ChallengeWaveConfig", menuName = "Game/Challenge/Wave Config")]
public class ChallengeWaveConfig : ScriptableObject
{
    public Faction faction;
    public float[] positions;
    public ChallengeEnemyLevel[] enemyLevel;
    public ChallengeEnemyType[] enemyType;
    public float duration = 60f;
    public float dificulty = 1;
    /// <summary>
    /// Counts units by the length of positions.
    /// </summary>
    public int unitCount => positions.Length;
}
