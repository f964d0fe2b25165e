/*
 * Fades the object's alpha toward 0.5 and back, half a second each way, looping from start.
 */
using UnityEngine;

public class PassengerAnimatio : MonoBehaviour {
	
	void Start () {
		iTween.FadeTo (transform.gameObject,iTween.Hash("alpha",.5f,"time",.5f,"looptype",iTween.LoopType.pingPong));
	}
	void Update () {


	}
}
