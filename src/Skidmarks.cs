/*
 * Each frame, this keeps the object at the wheel's ground contact and shows skid objects while the
 * wheel slips sideways. Start adds a looping brake sound source, and tostop lets a slipping frame
 * start the sound only once.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour {
	public WheelCollider wheelcollider;
	public GameObject skidobjects;
	private RaycastHit hit;
	private Vector3 colliderCenter;
	private WheelHit whit;
	private AudioSource source;
	public AudioClip brake;
	private bool tostop;

	void Start () {
		source = gameObject.AddComponent<AudioSource>();
		source.clip = brake;
		source.loop = true;
		source.rolloffMode = AudioRolloffMode.Logarithmic;
	}
	
	void Update () {
		colliderCenter = wheelcollider.transform.TransformPoint(wheelcollider.center);
		// The ray length of suspension travel plus radius reaches the lowest point the tyre can
		// touch.
		if(Physics.Raycast(colliderCenter, ((-wheelcollider.transform.up)), out hit, (wheelcollider.suspensionDistance + wheelcollider.radius))){
			transform.position = hit.point + (wheelcollider.transform.up * wheelcollider.radius);
		}else {
			transform.position = (colliderCenter - (wheelcollider.transform.up * wheelcollider.suspensionDistance));
		}
		
		wheelcollider.GetGroundHit (out whit);
		if (Mathf.Abs (whit.sidewaysSlip) > 0.6f) {
			skidobjects.SetActive(true);
			if(tostop)
			{
				audio.Play();
				tostop = false;
			}
		}else if(Mathf.Abs (whit.forwardSlip) <= 0.65f){
			skidobjects.SetActive(false);
			tostop = true;
			source.audio.Stop();
		}
	}
}
