using UnityEngine;

/// <summary>
/// Steering of the player's car: stopsteer is true while the player may steer, and the Pause
/// message holds the steering while the game is paused.
/// </summary>
public class Rotation : MonoBehaviour {
	public bool stopsteer = true;
	public bool isPaused;

	void Pause(bool pause)
	{
		isPaused = pause;
	}
}
