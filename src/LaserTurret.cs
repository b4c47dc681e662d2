/*
 * Runs a turret that, once begin is pressed, turns toward the player and fires its child laser at
 * random 2 to 6 s intervals, taking 3 health from the player on each shot. This lasts while both
 * its enemy driver and the player are alive. Start caches the parent car and waits 0.1 s before
 * finding the laser and player. Initialize then starts the aiming and firing coroutines. When
 * firing ends, the laser stops and, after a delay, the vehicle is disabled: a car's MaxSpeed
 * becomes zero, and an aircraft's AI is switched off.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Vehicles.Aeroplane;
using System.Collections;

public class LaserTurret : MonoBehaviour {
	
	// Use this for initialization
	public EnemyScript _enemyDriver;
	public GameObject _burnEffect;	public Sniper3DRotationScript[] rotors;
	private PlayerScript _player;
	private WSP_HighRezLaser _Laser;
	private CarController _car;
	public float startDelay = 1.0f;
	public bool start = true;
	
	void Start () 
	{
		
		_car = GetComponentInParent<CarController>();
		
		Invoke("Initialize", 0.1f);
	}
	
	
	void Initialize()
	{
		_Laser = GetComponentInChildren<WSP_HighRezLaser>();
		_player = FindObjectOfType<PlayerScript>();
		_Laser.CurrentTarget = _player.transform;
		StartCoroutine("LookAtTarget");
		StartCoroutine("TurretFiring");
	}
	
	IEnumerator TurretFiring()
	{
		while(Constants.BeginPressed == false)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		if(start)
		{
			yield return new WaitForSeconds(startDelay);
		}
		else
		{
			yield return new WaitForSeconds(0.5f);
		}
		// _player is tested before its health, so a destroyed player also ends the loop.
		while((_enemyDriver.currentHealth > 0f) && _player && (_player.playerCurrentHealth > 0f))
		{
			
			_Laser.FireLaser();
			_Laser.UpdateLaserBeam();
			_player.DamageHealth(3f);
			yield return new WaitForSeconds(Random.Range(2f, 6f));
		}
		
		_Laser.StopLaserFire();
		yield return new WaitForSeconds(0.5f);
		
		if(Constants.KillShotActive)
		{
			// Counting the 0.5 s wait above, the vehicle stops 4 s after firing ends with a kill
			// shot active, and 2 s after otherwise.
			Invoke("stopCar", 3.5f);
		}
		else
		{
			Invoke("stopCar", 1.5f);
		}
		
	}
	
	void stopCar()
	{
		
		if(_car)
		{
			_car.MaxSpeed = 0f;
		}
		
		_burnEffect.SetActive(true);
		Rigidbody parentRigidBody = GetComponentInParent<Rigidbody>();
		AeroplaneAiControl parentHeli = GetComponentInParent<AeroplaneAiControl>();
		if(parentHeli)
		{
			parentHeli.enabled = false;
		}
		if(parentRigidBody)
		{
			// Only a body without a CarController is unfrozen, made very heavy with no drag, and
			// left to fall under gravity while its rotors are set to speed 10.
			if(!_car)
			{
				parentRigidBody.constraints = RigidbodyConstraints.None;
				parentRigidBody.mass = 10000000000;
				parentRigidBody.useGravity = true;
				parentRigidBody.drag = 0;
				parentRigidBody.angularDrag = 0;
				if(rotors!=null)
				{
					foreach(Sniper3DRotationScript rotor in rotors)
					{
						rotor.Speed = 10f;
					}
				}
			}
		}
	}
	
	
	
	IEnumerator LookAtTarget()
	{
		Quaternion rotation;
		
		while(Constants.BeginPressed == false)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		while((_enemyDriver.currentHealth > 0f) && (_player && (_player.playerCurrentHealth > 0f)))
		{
			// Only yaw follows the player, the shorter way round; x and z tilt are kept. t uses the
			// frame's deltaTime, not the 0.05 s wait, so at 60 fps each step closes about a sixth of the gap.
			rotation = Quaternion.LookRotation(_player.transform.position - transform.position);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 
				Mathf.LerpAngle(transform.eulerAngles.y, rotation.eulerAngles.y, Time.deltaTime*10f), 
				transform.eulerAngles.z);
			
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	void OnDisable()
	{
	}
		
}
