using UnityEngine;

/// <summary>
/// Asset of one card: its grade and its effect.
/// </summary>
[CreateAssetMenu(fileName = "Card", menuName = "Game/Cards/Card")]
public class CardBase : ScriptableObject
{
    public ChestGrade CardGrade;
    public int CardEffect;
}
