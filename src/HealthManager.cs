/// <summary>
/// The player's health, shared by the missions: enemy fire takes it away, and one point comes back
/// every SECONDS_PER_HEALTH of real time up to MAX_HEALTH. A refill fills it.
/// </summary>
public static class HealthManager {
	/// <summary>
	/// The same full health as PlayerScript's MAX_HEALTH.
	/// </summary>
	public const int MAX_HEALTH = 100;
	public const float SECONDS_PER_HEALTH = 36;

	static readonly RefillingValue health = new RefillingValue("health_value", MAX_HEALTH, SECONDS_PER_HEALTH);

	public static float HealthValue { get { return health.Value; } }

	public static float HealthPercentage { get { return health.Percentage; } }

	/// <summary>
	/// Seconds until the next point of health comes back; 0 when full.
	/// </summary>
	public static float RemainingSeconds { get { return health.RemainingSeconds; } }

	/// <summary>
	/// Health does not go below 0.
	/// </summary>
	public static void DeductHealth(float damage) {
		health.Value -= damage;
	}

	public static void FillHealth() {
		health.Value = MAX_HEALTH;
	}
}
