/*
 * Data asset holding an enemy's stats, shield values and animator controllers, with no logic;
 * health, speed and shield speed modifier default to 1 and shield size to zero.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ChallengeEnemyData", menuName = "Game/Challenge/Enemy Data")]
public class ChallengeEnemyData : ScriptableObject
{
    public int criticalPoints;

    public float shieldMaxHealth;
    
    public RuntimeAnimatorController animatorController;
    public RuntimeAnimatorController aditionalAnimatorController;


    public float maxHealth = 1;
    public float speed = 1;
    public float shieldSpeedModifier = 1;
    public Vector2 shieldSize = new Vector2(0,0);
}
