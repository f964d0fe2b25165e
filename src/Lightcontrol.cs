using UnityEngine;

public class Lightcontrol : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Starts dark and gains 0.001 per frame until 0.9, which takes about 900 frames.
		transform.light.intensity = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.light.intensity < 0.9f) {
							transform.light.intensity += 0.001f;
						}
	}
}
