/*
 * Kill points are kills times points per kill, so 5 kills at 4 points each give 20.
 */
using UnityEngine;

public class GameMethods {

	public static int calculateLevelKillPoints(int enemiesKilled,int perEnemyKP) {
		int killPoints = enemiesKilled*perEnemyKP;
		return killPoints;
	}

}
