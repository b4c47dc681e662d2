/*
 * Central audio player that maps each Sound enum value to one inspector-assigned AudioSource.
 * GetInstance finds the scene's SoundManager on first use, and Start marks its object to survive
 * scene loads, so the same sources keep playing across scenes. Callers pass an enum value to Play
 * or StopSound. StopAllSounds and StopAllAlienAnimationSounds halt fixed groups of sources.
 */
using System;
using UnityEngine;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// Cached by GetInstance; stays null when no SoundManager is in the scene.
	/// </summary>
	public static SoundManager INSTANCE = null;
    
    //// Sounds
    // Rain
    public AudioSource Rain;
    
    // Thunder
    public AudioSource Thunder1, Thunder2, Thunder3;
    
    // Menu BGM
    public AudioSource WarAmbience;
    
    // BGM2
    public AudioSource MenusBG, BGMusic2, Complete, SillyLaugh, coin, CrowdPanic, ZoomOn, ZoomIn, ZoomOff, HitImpact, PartsScatter, typeSound, ButtonPress, FireSound, CrowdCheer, HoverStart, Hover, HoverStop, CheckPoint, Alien_FireLong, alien_idle, Alien_Teleport, alien_while_keeping_hostage, Photon_shots_with_ricochets, ufo_takeoff_flying_away, alien_death_1, alien_death_2;
	public AudioSource copter;
	public AudioSource SlowMo;
    public static SoundManager GetInstance() {
		if (INSTANCE == null) {
			INSTANCE = FindObjectOfType<SoundManager>();
		}                                       
		return INSTANCE;
	}
	
	void Start() {
		// Keeps this object and its AudioSources alive when a new scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Each value is handled by a case in Play; StopSound has no case for HITIMPACT, PARTSSCATTER,
	/// ButtonPress or FireSound, so stopping those does nothing.
	/// </summary>
	public enum Sound{RAIN, THUNDER, MENU_BG, WAR_AMBIENCE, COMPLETE, BG_MUSIC2, SILLYLAUGH, COIN, PANIC, ZOOMON, ZOOMIN, ZOOMOFF, HITIMPACT, PARTSSCATTER, ButtonPress, FireSound, CROWDCHEER, HOVERSTART, HOVER, HOVERSTOP, CHECKPOINT, ALIEN_FIRELONG, ALIEN_IDLE, ALIEN_TELEPORT, ALIEN_KEEPING_HOSTAGE, PHOTON_SHOTS_WITH_RICOCHETS, UFO_TAKEOFF_FLYING_AWAY, ALIEN_DEATH_1, ALIEN_DEATH_2, COPTER, SLOWMO};
    
    /// <summary>
    /// Looks up the source for the given value and calls Play on it. Cases guarded by isPlaying
    /// (menu, ambience, music, jingles, coin, panic, zoom sounds) are left alone while already
    /// playing. The unguarded cases restart their clip from the start on every call.
    /// </summary>
    public void Play(Sound sound) {
		switch(sound) {
			case Sound.RAIN:
				Rain.Play();
				break;
			
			// Thunder
			case Sound.THUNDER:
				// Picks a value from 1 to 9, since the upper bound is excluded. Each remainder mod
				// 3 comes up three times, so each thunder clip is chosen with equal odds; for
				// example, 4 % 3 = 1 selects Thunder2.
				int i = UnityEngine.Random.Range(1, 10);
				
				if (i % 3 == 0) {
					Thunder1.Play();
				}
				else if (i % 3 == 1) {
					Thunder2.Play();
				}
				else if (i % 3 == 2) {
					Thunder3.Play();
				}
				
				break;
				
			
			// Menu
			case Sound.MENU_BG:
				// Skipping Play while already playing lets callers request this loop every frame
				// or scene without restarting it.
				if(!MenusBG.isPlaying) {
					MenusBG.Play();
				}
				break;
				
			case Sound.WAR_AMBIENCE:
				if(!WarAmbience.isPlaying) {
					WarAmbience.Play();
				}
				break;
				
				
				
			// Gameplay BG Music
			case Sound.BG_MUSIC2:
				if(!BGMusic2.isPlaying) {
					BGMusic2.Play();
				}
				break;
			
			case Sound.COMPLETE:
				if(!Complete.isPlaying) {
					Complete.Play();
				}
				break;
				
			case Sound.SILLYLAUGH:
				if(!SillyLaugh.isPlaying) {
					SillyLaugh.Play();
				}
				break;
				
			case Sound.COIN:
				if(!coin.isPlaying) {
					coin.Play();
				}
				break;
				
			case Sound.PANIC:
				if(!CrowdPanic.isPlaying) {
					CrowdPanic.Play();
				}
				break;
				
			case Sound.ZOOMON:
				if(!ZoomOn.isPlaying) {
					ZoomOn.Play();
				}
				break;
				
			case Sound.ZOOMIN:
				if(!ZoomIn.isPlaying) {
					ZoomIn.Play();
				}
				break;
				
				
			case Sound.ZOOMOFF:
				if(!ZoomOff.isPlaying) {
					ZoomOff.Play();
				}
				break;
				
			case Sound.HITIMPACT:
				// No isPlaying guard here, so rapid repeated calls cut off the previous hit and
				// start it again.
				HitImpact.Play();
				break;
				
			case Sound.PARTSSCATTER:
				PartsScatter.Play();
				break;
				
			case Sound.ButtonPress:
				ButtonPress.Play();
				break;
			
			case Sound.FireSound:
				FireSound.Play();
				break;
				
			case Sound.CROWDCHEER:
				CrowdCheer.Play();
				break;

				
			case Sound.HOVERSTART:
				HoverStart.Play();
				break;
			
			case Sound.HOVER:
				Hover.Play();
				break;
				
			case Sound.HOVERSTOP:
				HoverStop.Play();
				break;
				
			case Sound.CHECKPOINT:
				CheckPoint.Play();
				break;

			case Sound.ALIEN_DEATH_1:
				alien_death_1.Play();
				break;

			case Sound.ALIEN_DEATH_2:
				alien_death_2.Play();
				break;
				
			case Sound.ALIEN_FIRELONG:
				Alien_FireLong.Play();
				break;

			case Sound.ALIEN_IDLE:
				alien_idle.Play();
				break;

			case Sound.ALIEN_KEEPING_HOSTAGE:
				alien_while_keeping_hostage.Play();
				break;

			case Sound.ALIEN_TELEPORT:
				Alien_Teleport.Play();
				break;

			case Sound.UFO_TAKEOFF_FLYING_AWAY:
				ufo_takeoff_flying_away.Play();
				break;

			case Sound.PHOTON_SHOTS_WITH_RICOCHETS:
				Photon_shots_with_ricochets.Play();
				break;
			case Sound.COPTER:
				copter.Play();
				break;
				
			case Sound.SLOWMO:
				SlowMo.Play();
				break;

		}
	}
	
	/// <summary>
	/// Mirrors Play but calls Stop on the matching source; a value with no case is ignored.
	/// </summary>
	public void StopSound(Sound sound) {
		switch(sound){
			case Sound.RAIN:
				Rain.Stop();
				break;
			
			// Thunder
			case Sound.THUNDER:
				// Draws a fresh random index, so the clip stopped is chosen at random.
				int i = UnityEngine.Random.Range(1, 10);
				
				if (i % 3 == 0) {
					Thunder1.Stop();
				}
				else if (i % 3 == 1) {
					Thunder2.Stop();
				}
				else if (i % 3 == 2) {
					Thunder3.Stop();
				}
				
				break;
				
			
			// Menu
			case Sound.MENU_BG:
				MenusBG.Stop();
				break;

			case Sound.WAR_AMBIENCE:
				WarAmbience.Stop();
				break;
				
			
			case Sound.COMPLETE:
				Complete.Stop();
				break;
				
			// Gameplay BG Musics
			case Sound.BG_MUSIC2:
				BGMusic2.Stop();
				break;

			case Sound.SILLYLAUGH:
				SillyLaugh.Stop();
				break;
				
			case Sound.COIN:
				coin.Stop();
				break;

			case Sound.PANIC:
				CrowdPanic.Stop();
				break;
			case Sound.ZOOMON:
				ZoomOn.Stop();
				break;
			
			case Sound.ZOOMIN:
				ZoomIn.Stop();
				break;
				
			case Sound.ZOOMOFF:
				ZoomOff.Stop();
				break;
				
			case Sound.CROWDCHEER:
				CrowdCheer.Stop();
				break;

				
			case Sound.HOVERSTART:
				HoverStart.Stop();
				break;
			
			case Sound.HOVER:
				Hover.Stop();
				break;
				
			case Sound.HOVERSTOP:
				HoverStop.Stop();
				break;
				
			case Sound.CHECKPOINT:
				CheckPoint.Stop();
				break;

			case Sound.ALIEN_DEATH_1:
				alien_death_1.Stop();
				break;
				
			case Sound.ALIEN_DEATH_2:
				alien_death_2.Stop();
				break;

			case Sound.ALIEN_FIRELONG:
				Alien_FireLong.Stop();
				break;

			case Sound.ALIEN_IDLE:
				alien_idle.Stop();
				break;

			case Sound.ALIEN_KEEPING_HOSTAGE:
				alien_while_keeping_hostage.Stop();
				break;

			case Sound.ALIEN_TELEPORT:
				Alien_Teleport.Stop();
				break;

			case Sound.UFO_TAKEOFF_FLYING_AWAY:
				ufo_takeoff_flying_away.Stop();
				break;
				
			case Sound.PHOTON_SHOTS_WITH_RICOCHETS:
				Photon_shots_with_ricochets.Stop();
				break;
			case Sound.COPTER:
				copter.Stop();
				break;
			case Sound.SLOWMO:
				SlowMo.Stop();
				break;
		}
	}
	
	/// <summary>
	/// Stops a fixed list of sources. SlowMo is tested for assignment before it is stopped, while
	/// the others are used directly.
	/// </summary>
	public void StopAllSounds() {
		Rain.Stop();

		Thunder1.Stop();
		Thunder2.Stop();
		Thunder3.Stop();
		
		MenusBG.Stop();
		
		Complete.Stop();
		BGMusic2.Stop();
		SillyLaugh.Stop();
		coin.Stop();
		CrowdPanic.Stop();
		ZoomOn.Stop();
		ZoomIn.Stop();
		ZoomOff.Stop();
		ButtonPress.Stop();
		CrowdCheer.Stop();
		CheckPoint.Stop();

		alien_death_1.Stop();
		alien_death_2.Stop();
		Alien_FireLong.Stop();
		alien_idle.Stop();
		Alien_Teleport.Stop();
		alien_while_keeping_hostage.Stop();
		Photon_shots_with_ricochets.Stop();
		ufo_takeoff_flying_away.Stop();
		copter.Stop();
		// Unity's object-to-bool conversion is false for an unassigned or destroyed source, so
		// this skips a missing SlowMo.
		if(SlowMo){
		SlowMo.Stop();
		}
	}
	
	/// <summary>
	/// Stops only the eight alien and UFO clips, leaving music and other effects playing.
	/// </summary>
	public void StopAllAlienAnimationSounds() {
		alien_death_1.Stop();
		alien_death_2.Stop();
		Alien_FireLong.Stop();
		alien_idle.Stop();
		Alien_Teleport.Stop();
		alien_while_keeping_hostage.Stop();
		Photon_shots_with_ricochets.Stop();
		ufo_takeoff_flying_away.Stop();
	}
}
