using System.Linq;
using UnityEngine;

/// <summary>
/// Holds every card asset and draws them from chests.
/// </summary>
public class CardsController : MonoBehaviour
{
    public CardBase[] cards;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    /// <summary>
    /// A random card of the chest's grade.
    /// </summary>
    public CardBase DrawCard(ChestGrade chestGrade)
    {
        CardBase[] cardsOfGrade = cards.Where(card => card.CardGrade == chestGrade).ToArray();
        return cardsOfGrade[Random.Range(0, cardsOfGrade.Length)];
    }
}
