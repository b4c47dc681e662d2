using System.Collections;
using UnityEngine;

/// <summary>
/// Shared helpers: random numbers and shuffles, pausing the game, and playing sounds and music as the
/// player's settings allow.
/// </summary>
public static class Methods
{
	/// <summary>
	/// True between pauseGame and resumeGame.
	/// </summary>
	public static bool isPausedVar;

	/// <summary>
	/// The time scale pauseGame found (slow motion's, say), which resumeGame brings back once.
	/// </summary>
	static float timeScaleAtPause = 1;

	/// <summary>
	/// The player's sound setting (PreferenceManager); sounds stay silent while it is off.
	/// </summary>
	public static bool isSoundEnabled
	{
		get { return PreferenceManager.getSoundStatus(); }
		set { PreferenceManager.setSoundStatus(value); }
	}

	/// <summary>
	/// The player's music setting (PreferenceManager); music stays silent while it is off.
	/// </summary>
	public static bool isMusicEnabled
	{
		get { return PreferenceManager.getMusicStatus(); }
		set { PreferenceManager.setMusicStatus(value); }
	}

	/// <summary>
	/// A whole number from min up to, not including, max.
	/// </summary>
	public static int getRandomNumber(int min, int max)
	{
		return Random.Range(min, max);
	}

	public static int calculateSum(int[] values)
	{
		int sum = 0;
		foreach (int value in values)
			sum += value;
		return sum;
	}

	/// <summary>
	/// Shuffles the array in place, every order equally likely; called as Methods.Shuffle(array) or array.Shuffle().
	/// </summary>
	public static void Shuffle(this int[] array)
	{
		for (int i = array.Length - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int swap = array[i];
			array[i] = array[j];
			array[j] = swap;
		}
	}

	/// <summary>
	/// Yielded by a movement loop: holds it one frame, and on for as long as the game is paused.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour runner)
	{
		return runner.StartCoroutine(WaitWhilePaused());
	}

	static IEnumerator WaitWhilePaused()
	{
		do
			yield return null;
		while (isPausedVar);
	}

	public static void pauseGame()
	{
		timeScaleAtPause = Time.timeScale;
		Time.timeScale = 0;
		isPausedVar = true;
	}

	public static void resumeGame()
	{
		Time.timeScale = timeScaleAtPause;
		timeScaleAtPause = 1;
		isPausedVar = false;
	}

	public static bool isPaused()
	{
		return isPausedVar;
	}

	public static void playSound(AudioSource sound)
	{
		if (isSoundEnabled && sound)
			sound.Play();
	}

	public static void stopSound(AudioSource sound)
	{
		sound.Stop();
	}

	/// <summary>
	/// Starts the music unless it is already playing.
	/// </summary>
	public static void playMusic(AudioSource music)
	{
		if (isMusicEnabled && !music.isPlaying)
			music.Play();
	}

	public static void stopMusic(AudioSource music)
	{
		music.Stop();
	}
}
