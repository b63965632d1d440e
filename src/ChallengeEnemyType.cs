/// <summary>
/// An enum without members; its only default value is zero.
/// </summary>
public enum ChallengeEnemyType
{
}
