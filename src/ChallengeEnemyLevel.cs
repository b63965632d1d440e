/// <summary>
/// Declares no members; default(ChallengeEnemyLevel) is an unnamed zero.
/// </summary>
public enum ChallengeEnemyLevel
{
}
