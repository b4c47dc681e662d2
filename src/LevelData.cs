/*
 * Asset describing one level: which side's units appear, the mission type, spawn slot positions,
 * timing, and the counts and stats for each enemy.
 */
using UnityEngine;

public class LevelData : ScriptableObject {

	public enum UnitType {
		Cops,
		Gangsters
	}

	public enum MissionType {
		StandAndDeliver,
		PointAtoB
	}

	public UnitType unitType;
	public MissionType missionType;

	[Range(0,7)]
	public int SADLevelPosition;
	[Range(0,6)]
	public int PABLevelPosition;

	public int PABStartEnemyCount;
	public int PABEscapeCount;

	[Range(1,10)]
	public float startDelay;
	public float levelTime;

	public int[] enemyCount;
	public EnemyDO[] enemyData;
}
