/// <summary>
/// The player's energy: every mission started uses one unit, and a unit comes back every
/// SECONDS_PER_ENERGY of real time up to MAX_ENERGY. A refill or a level up fills it.
/// </summary>
public static class EnergyManager {
	public const int MAX_ENERGY = 5;
	public const int ENERGY_PER_MISSION = 1;
	public const float SECONDS_PER_ENERGY = 600;

	static readonly RefillingValue energy = new RefillingValue("energy_value", MAX_ENERGY, SECONDS_PER_ENERGY);

	public static float EnergyValue { get { return energy.Value; } }

	/// <summary>
	/// 0 to 1, the width of the menu's energy bar.
	/// </summary>
	public static float EnergyPercentage { get { return energy.Percentage; } }

	/// <summary>
	/// Seconds until the next unit of energy comes back; 0 when full.
	/// </summary>
	public static float RemainingSeconds { get { return energy.RemainingSeconds; } }

	/// <summary>
	/// True once the energy has been read in this run, so its timer is known.
	/// </summary>
	public static bool isInitalized() {
		return energy.Loaded;
	}

	public static bool HasEnoughEnergyToPlay() {
		return energy.Value >= ENERGY_PER_MISSION;
	}

	public static void UseEnergy() {
		energy.Value -= ENERGY_PER_MISSION;
	}

	public static void FillEnergy() {
		energy.Value = MAX_ENERGY;
	}
}
