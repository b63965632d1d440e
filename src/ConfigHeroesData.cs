/*
 * Data asset holding the hero definitions used by the game configuration.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ConfigHeroesData", menuName = "Game/Configuration/Config Heroes Data")]
public class ConfigHeroesData : ScriptableObject
{
    public HeroUnitData[] heroes; 
}
