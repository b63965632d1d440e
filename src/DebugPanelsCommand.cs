/*
 * Debug command asset holding three panel prefabs assigned on the asset; Init is empty and no
 * commands are defined here.
 */
using UnityEngine;

[UnityEngine.CreateAssetMenu(fileName = "DebugPanelsCommand", menuName = "Debug/Commands/DebugPanelsCommand", order = 100)]
public class DebugPanelsCommand : AbstractCommanderHolder
{
    

    //Prefabs
    public GameObject debugTechTreePrefab;
    public GameObject debugGeneralTreePrefab;
    public GameObject debugCastlePanelPrefab;

    #region Abstract Implementation

    public override void Init()
    {
    }

    #endregion Abstract Implementation

}
