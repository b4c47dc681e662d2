/*
 * Vehicle enemy built on EnemyScript. Both spawn entry points pass through onSpawn and switch the
 * particle emitter off, firing plays a sound, and death adds a random kill bonus, counts a car
 * kill and turns the emitter back on.
 */
using UnityEngine;

public class EnemyHUMVScript : EnemyScript {
	const float animZ = 1.0f;
	const float speed = 200.0f; 

	public ParticleEmitter particles;

	public AudioSource fireSound;

	public void onHUMVSpawnSAD(EnemyDO pData) {
		onSpawn(pData, null);
		particles.emit = false;
	}

	public void onHUMVSpawnPAB(EnemyDO pData, Transform exitTransform) {
		onSpawn(pData, exitTransform);
		particles.emit = false;
	}

	public override void OnGunFired() {
		base.OnGunFired();
		Methods.playSound(fireSound);
	}


	public override void OnStartingFire() {
	}

	public override void playDeathAnimation() {
		base.playDeathAnimation();
		Constants.killBonus+= Methods.getRandomNumber(10,16);
		Constants.kill_count_copCar++;
		particles.emit = true;
	}

}
