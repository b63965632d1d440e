/// <summary>
/// The game's signals, dispatched where the events happen and heard by the challenge conditions.
/// </summary>
public class StationEventHandler
{
	public static StationSignal onConquerCity = new StationSignal();
	public static StationSignal onColonyUpgrade = new StationSignal();
	public static StationSignal onUpgradeWall = new StationSignal();
	public static StationSignal onUpgradeWallArcher = new StationSignal();
	public static StationSignal onWaveWon = new StationSignal();
	public static StationSignal onEnemyKill = new StationSignal();
	public static StationSignal onElephantKill = new StationSignal();
	public static StationSignal<float> onMoneyGained = new StationSignal<float>();
}
