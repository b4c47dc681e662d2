/*
 * Builds the level tables that the level panels read, as plain data with no scene lookups.
 * MissionEpisodes and BossEpisodes each wrap a hand-written list of rows in one episode through
 * Episode, and every row goes through the Level helper. Level fills the display fields, the costs
 * and the unlock data, giving every level the same result lines and the per-mission energy cost
 * from EnergyManager. It also derives each level's recommended gun from its minimum XP.
 */
using UnityEngine;

/// <summary>
/// The episodes and their levels' briefings and rewards. A component holds the missions unless the
/// scene gives it other episodes, as the boss panel's does with BossEpisodes(). Each call builds
/// new objects, as each scene has its own copy of the data.
/// </summary>
public class Sniper3dEpisodeInfo : MonoBehaviour {

	/// <summary>
	/// The initializer runs once for each component instance, so no two components share the same
	/// arrays.
	/// </summary>
	public Sniper3DLevelInfo[] _EpisodeData = MissionEpisodes();

	/// <summary>
	/// Every level built by Level shows these same two result lines, because Level takes no
	/// parameter for them.
	/// </summary>
	const string WIN = "Target down. The city is a little safer tonight.";
	const string FAIL = "The target got away. Take a breath and try again.";

	static Sniper3DLevelData Level(string title, string target, string objective, string intel, Sniper3DLevelData.ImageType image, int cash, int xp) {
		Sniper3DLevelData level = new Sniper3DLevelData();
		level.Title = title;
		// Message1 and Objective get the same text, as do Intel and Message2 below, so code that
		// reads either field of a pair shows the same briefing.
		level.Message1 = objective;
		level.Objective = objective;
		level.Target = target;
		level.Intel = intel;
		level.Message2 = intel;
		level.WinCaseMessage = WIN;
		level.FailCaseMessage = FAIL;
		level.CashCost = cash;
		// The energy cost is not a parameter: every level costs what
		// EnergyManager.ENERGY_PER_MISSION says, so changing that constant changes every row.
		level.EnergyCost = EnergyManager.ENERGY_PER_MISSION;
		// Integer division raises the recommended gun every 300 XP. For example, xp 0 to 299 gives
		// 1, xp 620 gives 3 and xp 940 gives 4. The last boss, at xp 1100, also gives 4.
		level.RecommendedGunId = 1 + xp / 300;
		level.imageType = image;
		level.MinimumXP = xp;
		return level;
	}

	/// <summary>
	/// Episode only wraps the rows it is given; their order is the level order.
	/// </summary>
	static Sniper3DLevelInfo Episode(string name, Sniper3DLevelData[] levels) {
		Sniper3DLevelInfo episode = new Sniper3DLevelInfo();
		episode.EpisodeName = name;
		episode._LevelData = levels;
		// Episode levels count from the first level, so index i is level i + 1.
		episode.LevelToUnlockEpisode = 0;
		return episode;
	}

	/// <summary>
	/// One episode of 20 missions, the count LevelInfoManager and the level scenes Level0 to
	/// Level19 are made for; the first is the tutorial.
	/// </summary>
	public static Sniper3DLevelInfo[] MissionEpisodes() {
		// These short aliases keep each table row on one line. Z marks an ordinary zombie level
		// and G a green zombie level.
		Sniper3DLevelData.ImageType Z = Sniper3DLevelData.ImageType.SimpleZombie, G = Sniper3DLevelData.ImageType.GreenZombie;
		// The rows run in level order, and their cash and xp values rise row by row. Inserting a
		// row shifts the level numbers of every row after it.
		return new Sniper3DLevelInfo[] { Episode("Outbreak", new Sniper3DLevelData[] {
			Level("First Shot", "Zombie", "Shoot the zombie before it reaches the civilian.", "A single walker near the bus stop.", Z, 100, 0),
			Level("Zoom In", "Zombie", "Zoom in and take down the zombie on the roof.", "It is far away: use the scope.", Z, 120, 20),
			Level("Slow Motion", "2 Zombies", "Use slow motion to take down both zombies.", "They move fast when they see you.", Z, 140, 40),
			Level("Street Clean", "3 Zombies", "Clear the street of zombies.", "Do not hit the civilians.", Z, 160, 60),
			Level("Market Day", "4 Zombies", "Stop the zombies in the market.", "The crowd will panic after your first shot.", Z, 180, 90),
			Level("Rooftops", "Zombie", "Hit the zombie climbing the building.", "Climbers reach the top quickly.", Z, 200, 120),
			Level("Green Menace", "Green Zombie", "Take down the green zombie.", "Green zombies take more than one hit.", G, 220, 150),
			Level("Rush Hour", "5 Zombies", "Keep the zombies off the highway.", "Cars block your line of fire.", Z, 240, 190),
			Level("Rescue", "3 Zombies", "Protect the prisoner until he escapes.", "Three zombies are closing in on him.", Z, 260, 230),
			Level("Night Watch", "4 Zombies", "Clear the park before dawn.", "Headshots save bullets.", Z, 280, 270),
			Level("Green Pack", "2 Green Zombies", "Take down the green zombies.", "They come from the subway.", G, 300, 320),
			Level("Bridge", "5 Zombies", "Hold the bridge.", "The bridge is the only way out of town.", Z, 330, 370),
			Level("Harbour", "4 Zombies", "Clear the docks.", "Watch the boats: zombies hide on deck.", Z, 360, 430),
			Level("Hospital", "Green Zombie", "Stop the infected doctor.", "He has locked himself on the top floor.", G, 390, 490),
			Level("Stadium", "6 Zombies", "Clear the stadium.", "The crowd fills the stands.", Z, 420, 550),
			Level("Downtown", "5 Zombies", "Clear the downtown crossing.", "A new district: look for the high windows.", Z, 450, 620),
			Level("Convoy", "3 Green Zombies", "Protect the supply convoy.", "Green zombies attack the trucks.", G, 480, 690),
			Level("Blackout", "6 Zombies", "Clear the dark streets.", "The lights are out across the city.", Z, 520, 770),
			Level("Last Stand", "7 Zombies", "Hold the square until help arrives.", "They come from every side.", Z, 560, 850),
			Level("Ground Zero", "4 Green Zombies", "Clear the lab where it all began.", "The strongest of them guard the lab.", G, 600, 940),
		}) };
	}

	/// <summary>
	/// One episode of the 5 boss levels LevelInfoManager counts.
	/// </summary>
	public static Sniper3DLevelInfo[] BossEpisodes() {
		// Every boss row uses the boss image. The boss xp values overlap the mission range, so
		// their recommended guns run from 2 up to 4.
		Sniper3DLevelData.ImageType B = Sniper3DLevelData.ImageType.BossZombie;
		return new Sniper3DLevelInfo[] { Episode("Bosses", new Sniper3DLevelData[] {
			Level("The Butcher", "Boss Zombie", "Take down the Butcher.", "He shrugs off body shots: aim for the head.", B, 700, 300),
			Level("The Giant", "Boss Zombie", "Take down the Giant.", "He hides behind cover between charges.", B, 800, 500),
			Level("The Warden", "Boss Zombie", "Take down the Warden before he frees the prison.", "His guards shoot back.", B, 900, 700),
			Level("The Climber", "Boss Zombie", "Stop the Climber before he reaches you.", "He climbs faster than the others.", B, 1000, 900),
			Level("Patient Zero", "Boss Zombie", "Take down Patient Zero.", "The first of them, and the strongest.", B, 1200, 1100),
		}) };
	}
}
