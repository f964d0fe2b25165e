using UnityEngine;

/// <summary>
/// The player's car: told when the game starts and when it is paused, and to stop its sounds.
/// </summary>
public class CarController : MonoBehaviour {
	public bool isStarted;
	public bool isPaused;

	void isGameStarted(bool started)
	{
		isStarted = started;
	}

	void Pause(bool pause)
	{
		isPaused = pause;
	}

	void stopAllSounds()
	{
		foreach(AudioSource source in GetComponents<AudioSource>())
		{
			source.Stop();
		}
	}
}
