/*
 * Gun subclass that drives an Animator through the gun's states. Start builds ten zoom
 * field-of-view levels from the selected gun's data. Each UpdateGun call advances gunState through
 * cooldown, bolt cycling, the reload check and reloading. It then sets the motor's sensitivity and
 * noise for the zoom state and eases the camera's field of view toward the current zoom level or
 * toward fovTemp.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class GunMecanim : Gun {

	public Animator animator;

	void Start ()
	{
		base.Start();
		// With a GunZoom of 10, the levels are 35, 32.3, 29.6 and so on, down to 10.7 at index 9,
		// because offset drops by 2.7 on each step.
		float offset = 25;
		float zoomFieldOfView = SingeltonBase<LoadGunData>.Instance.GunDataList[PreferenceManager.getSelectedGun()].GunZoom;
		ZoomFOVLists = new float[10];
		for (int i = 0; i < ZoomFOVLists.Length; i++) {
			ZoomFOVLists[i] = zoomFieldOfView + offset;
			offset -= 2.7f;
		}
		if (animator == null) {
			animator = GetComponent<Animator> ();
		}
	}

	public override void UpdateGun ()
	{
		if (HideGunWhileZooming) {
			if (FPSmotor) {
				if (NormalCamera.enabled==true)
				FPSmotor.HideGun (!Zooming);
			}
		}
		if (animator == null || !Active)
						return;
		AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo (0);

		switch (gunState) {
		case 0:
			// When the chamber is empty, a round from Clip is bolted in; if Clip is also empty,
			// state 3 checks for a reload.
			if (AmmoIn <= 0) {
				if (Clip > 0) {
					animator.SetTrigger ("Bolt");
					gunState = 2;

					if (FPSmotor && Zooming) {
						// While zoomed, the bolt action kicks the camera's roll by 20 and stuns
						// the motor for 0.2.
						FPSmotor.CameraForceRotation (new Vector3 (0, 0, 20));
						FPSmotor.Stun (0.2f);
					}


					if (SoundBoltStart && audiosource != null) {
						audiosource.PlayOneShot (SoundBoltStart);
					}

					Clip--;

				} else {
					gunState = 3;
				}
			}
			break;
		case 1:
			// Example: CooldownTime 1 at timeScale 0.1 waits 0.1 of Time.time after cooldowntime.
			if (Time.time >= cooldowntime + CooldownTime * Time.timeScale) {
				gunState = 0;
			}
			break;
		case 2:
			// shell - out
			if (state.IsName (BoltPose)) {
							if (state.normalizedTime > BoltTime) {
									// boltout keeps the shell to one per bolt cycle; each spawned
									// shell is destroyed after 5 seconds.
									if (Shell && ShellSpawn && !boltout) {
											GameObject shell = Instantiate (Shell, ShellSpawn.position, ShellSpawn.rotation) as GameObject;
											Rigidbody rbShell = shell.GetComponent<Rigidbody> ();
											rbShell.AddForce (ShellSpawn.transform.right * 2);
											rbShell.AddTorque (Random.rotation.eulerAngles * 10);
											Destroy (shell, 5);
											boltout = true;

					if (FPSmotor && Zooming) {
						FPSmotor.CameraForceRotation (new Vector3 (0, 0, -5));
						FPSmotor.Stun (0.1f);
					}

										}
							}

									// Past 80% of the bolt animation, one round is chambered and
									// the state returns to 0.
									if (state.normalizedTime > 0.8) {
											gunState = 0;
											AmmoIn = 1;
						if (SoundBoltEnd && audiosource != null) {
						audiosource.PlayOneShot (SoundBoltEnd);
					}


									}
					}
			break;
		case 3:
			// With no ammo left, the state goes back to 0, and the next frame sends it to 3 again.
			if (AmmoPack > 0 || InfinityAmmo) {
				animator.SetTrigger ("Reload");
				gunState = 4;
				Zooming = false;

				if (SoundReloadStart && audiosource != null) {
						audiosource.PlayOneShot (SoundReloadStart);
				}
			} else {
				gunState = 0;
			}
			break;
		case 4:
			// The trigger is set on every frame in this state and reset only once the refill
			// leaves Clip above zero.
			animator.SetTrigger ("Reload");
			if (state.IsName (ReloadPose)) {
							
							if (state.normalizedTime > 0.8f) {
									gunState = 0;
									if (InfinityAmmo) {
											Clip = ClipSize;
									} else {
											// Example with ClipSize 5: an AmmoPack of 12 gives
											// Clip 5 and leaves 7 in the pack; an AmmoPack of 3
											// gives Clip 3 and leaves 0.
											if (AmmoPack >= ClipSize) {
													Clip = ClipSize;
													AmmoPack -= ClipSize;
											} else {
													Clip = AmmoPack;
													AmmoPack = 0;
											}
									}
									if (Clip > 0) {
											animator.ResetTrigger ("Reload");

						if (SoundReloadEnd && audiosource != null) {
						audiosource.PlayOneShot (SoundReloadEnd);
					}


									}
							}
					}
				
			break;
		}

		if (FPSmotor) {
			if (Zooming) {
				FPSmotor.sensitivityXMult = MouseSensitiveZoom;
				FPSmotor.sensitivityYMult = MouseSensitiveZoom;
				FPSmotor.Noise = true;
			} else {
				FPSmotor.sensitivityXMult = MouseSensitive;
				FPSmotor.sensitivityYMult = MouseSensitive;
				FPSmotor.Noise = false;
			}
		}



		if (Zooming) {
			if (ZoomFOVLists.Length > 0) {
				// Sensitivity scales with the zoom level: with MouseSensitive 1, level 35 gives
				// 0.56 and level 10.7 gives about 0.17.
				MouseSensitiveZoom = MouseSensitive*0.16f/10 * ZoomFOVLists[IndexZoom];
				// Each frame the field of view moves a tenth of the remaining gap, so the easing
				// depends on the frame rate.
				NormalCamera.fieldOfView += (ZoomFOVLists[IndexZoom] - NormalCamera.GetComponent<Camera> ().fieldOfView) /10;
			}

		} else {
			NormalCamera.fieldOfView += (fovTemp - NormalCamera.fieldOfView) / 10;
		}

		if (audiosource != null) {
						// Gun audio pitch follows timeScale, floored at 0.5.
						audiosource.pitch = Time.timeScale;
						if (audiosource.pitch < 0.5f) {
								audiosource.pitch = 0.5f;
						}
				}
	}

	public override void ShootAnimation ()
	{
		if (animator) {
			animator.SetTrigger ("Shoot");
		}
	}
}
