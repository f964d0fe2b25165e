/*
 * Moves a traffic car forward each frame unless something is ahead, casting three parallel 8-unit
 * rays from points offset by +0.4, 0 and -0.4 along world z. A hit on a "Collider" tag calls
 * notcondition(false) on the Taffic component of the object named "Main Camera", and a hit on a
 * "destroy" tag removes the car. The car also removes itself on entering any trigger.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	RaycastHit raycast;
	GameObject obj;
	Taffic taffic;
	bool control;
	void Start () {
	obj=GameObject.Find("Main Camera");
	}
	// Update is called once per frame
	void Update () {
	 taffic=obj.GetComponent<Taffic>();

	Vector3 	forward=transform.TransformDirection(Vector3.forward);
		// control starts true and any ray hit clears it. Only when no ray hits does the car call
		// notcondition(true) and advance 0.1 units along its local z.
		control=true;
		if(Physics.Raycast(transform.position+new Vector3(0,0,0.4f), forward,out raycast,8)){
			control=false;
		if(raycast.collider.tag=="Collider"){
			Debug.DrawLine(transform.position+new Vector3(0,0,0.4f), raycast.point,Color.red);
			taffic.notcondition(false);
			}
		if(raycast.collider.tag=="destroy")
			{
				Destroy(transform.gameObject);
			}
		}

	if(Physics.Raycast(transform.position+new Vector3(0,0,0),forward,out raycast,8))
	{
		control=false;
		if(raycast.collider.tag=="Collider"){
			Debug.DrawLine(transform.position+new Vector3(0,0,0), raycast.point,Color.red);
			taffic.notcondition(false);
		}
		if(raycast.collider.tag=="destroy")
			{
				Destroy(transform.gameObject);
			}

	}
	
	if(Physics.Raycast(transform.position+new Vector3(0,0,-0.4f), forward,out raycast,8)){
			
		control=false;
			if(raycast.collider.tag=="Collider"){
			Debug.DrawLine(transform.position+new Vector3(0,0,-0.4f), raycast.point,Color.red);
			taffic.notcondition(false);
			}
		if(raycast.collider.tag=="destroy")
			{
				Destroy(transform.gameObject);
			}
	
		}else if(control){
		taffic.notcondition(true);
		
	  	transform.Translate(0,0,0.1f);
			}
	}
	void OnTriggerEnter(Collider c) {
				Debug.Log ("Enter"+c.gameObject.name);
		Destroy(transform.gameObject);
		}
		
}
