/// <summary>
/// Level state shared by the gameplay scripts: the running mission's level data and its enemy counts.
/// </summary>
public class LMC
{
	/// <summary>
	/// LevelData of a stand-and-deliver or A-to-B mission; null in a mission that reads none.
	/// </summary>
	public static LevelData currentLevelData;
	/// <summary>
	/// Enemies left to kill; the enemy handler starts it at its total.
	/// </summary>
	public static int g_enemyUnitsRemaining;
	/// <summary>
	/// Enemies of an A-to-B mission still in the scene, neither killed nor gone out.
	/// </summary>
	public static int totalEnemyUnitsInScene;
	/// <summary>
	/// Set once the mission is won or lost; Constants.reset clears it for the next one.
	/// </summary>
	public static bool gameplayOver;
	public static bool isTestMode;
}
