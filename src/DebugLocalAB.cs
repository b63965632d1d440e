/// <summary>
/// Registers an asset menu entry for a command holder whose Init is empty and which defines no
/// commands.
/// </summary>
[UnityEngine.CreateAssetMenu(fileName = "DebugLocalAB", menuName = "Debug/Commands/DebugLocalAB", order = 100)]
public class DebugLocalAB : AbstractCommanderHolder
{
  #region Abstract Implementation

  public override void Init()
  {
     
  }

  #endregion Abstract Implementation

}
