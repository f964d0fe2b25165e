using UnityEngine;

/// <summary>
/// Traffic state, on the main camera: whether the lane ahead of the traffic cars is clear.
/// </summary>
public class Taffic : MonoBehaviour {
	public bool laneClear = true;

	public void notcondition(bool clear)
	{
		laneClear = clear;
	}
}
