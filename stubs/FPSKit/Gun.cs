// Replacement for the FPS kit's gun: the state, ammunition and zoom fields a gun type (GunMecanim) drives, and the shot.
using UnityEngine;

public class Gun : MonoBehaviour {

	public bool Active;
	public int Damage;
	// One round in the chamber; the bolt takes the next from Clip, a reload fills Clip from AmmoPack.
	public int AmmoIn = 1;
	public int Clip;
	public int ClipSize;
	public int AmmoPack;
	public bool InfinityAmmo;
	public float CooldownTime;
	public string BoltPose;
	public string ReloadPose;
	public float BoltTime;
	public GameObject Shell;
	public Transform ShellSpawn;
	public AudioClip SoundBoltStart;
	public AudioClip SoundBoltEnd;
	public AudioClip SoundReloadStart;
	public AudioClip SoundReloadEnd;
	public Camera NormalCamera;
	public bool HideGunWhileZooming;
	public bool Zooming;
	public float[] ZoomFOVLists;
	public int IndexZoom;
	public float MouseSensitive = 1;
	public float MouseSensitiveZoom;
	public FPSmotor FPSmotor;
	public AudioSource audiosource;
	// gunState: 0 ready, 1 cooling down after a shot, 2 bolt cycling, 3 magazine empty, 4 reloading.
	public int gunState;
	public float cooldowntime;
	public bool boltout;
	// The camera's own field of view, that the view eases back to out of zoom.
	public float fovTemp;

	protected void Start ()
	{
		audiosource = GetComponent<AudioSource> ();
		FPSmotor = GetComponentInParent<FPSmotor> ();
		fovTemp = NormalCamera.fieldOfView;
	}

	void Update ()
	{
		UpdateGun ();
	}

	// A gun type moves through gunState here (bolt, reload, zoom).
	public virtual void UpdateGun ()
	{
	}

	public virtual void ShootAnimation ()
	{
	}

	// Fires the chambered round when the gun is ready: a ray from the camera, and the hitter above what it
	// meets takes the bullet.
	public void Shoot ()
	{
		if (!Active || gunState != 0 || AmmoIn <= 0)
			return;
		AmmoIn--;
		gunState = 1;
		cooldowntime = Time.time;
		boltout = false;
		ShootAnimation ();
		Transform view = NormalCamera.transform;
		RaycastHit hit;
		if (Physics.Raycast (view.position, view.forward, out hit)) {
			AS_BulletHiter hiter = hit.collider.GetComponentInParent<AS_BulletHiter> ();
			if (hiter)
				hiter.OnHit (hit, new AS_Bullet { Damage = Damage, Origin = view.position });
		}
	}
}
