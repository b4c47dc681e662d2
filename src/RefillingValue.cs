using System;
using UnityEngine;

/// <summary>
/// A value kept in PlayerPrefs that comes back by one unit every secondsPerUnit of real time (the
/// clock, so also while the game is closed) until it is full again. EnergyManager and
/// HealthManager keep theirs in one each.
/// </summary>
public class RefillingValue {
	readonly string key;
	readonly float max, secondsPerUnit;

	public RefillingValue(string key, float max, float secondsPerUnit) {
		this.key = key;
		this.max = max;
		this.secondsPerUnit = secondsPerUnit;
	}

	/// <summary>
	/// True once the value has been read or written in this run.
	/// </summary>
	public bool Loaded { get; private set; }

	/// <summary>
	/// When the next unit comes back, in DateTime ticks; it only matters while the value is below max.
	/// </summary>
	long NextUnitTicks {
		get { return long.Parse(PlayerPrefs.GetString(key + "_next", "0")); }
		set { PlayerPrefs.SetString(key + "_next", value.ToString()); }
	}

	/// <summary>
	/// Reading adds every unit whose time has come, each timed from the one before; writing clamps
	/// to 0..max, and a value dropping from full starts the timer.
	/// </summary>
	public float Value {
		get {
			Loaded = true;
			float value = PlayerPrefs.GetFloat(key, max);
			while (value < max && DateTime.Now.Ticks >= NextUnitTicks) {
				value = Mathf.Min(max, value + 1);
				NextUnitTicks += TimeSpan.FromSeconds(secondsPerUnit).Ticks;
				PlayerPrefs.SetFloat(key, value);
			}
			return value;
		}
		set {
			if (Value >= max && value < max) {
				NextUnitTicks = DateTime.Now.AddSeconds(secondsPerUnit).Ticks;
			}
			PlayerPrefs.SetFloat(key, Mathf.Clamp(value, 0, max));
		}
	}

	public float Percentage { get { return Value / max; } }

	/// <summary>
	/// Seconds until the next unit comes back; 0 when full.
	/// </summary>
	public float RemainingSeconds {
		get { return Value >= max ? 0 : (float)TimeSpan.FromTicks(NextUnitTicks - DateTime.Now.Ticks).TotalSeconds; }
	}
}
