using UnityEngine;

public class RayCastMessage : MonoBehaviour {
	public enum Raycastpostion{left=0,right=1,forward=2};
	public RaycastHit hit;
	Vector3 RayPostion;
	public waypoints scrpt;
	public Raycastpostion c;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				// Draws a magenta debug line to whatever lies within 20 units ahead. hit is public
				// so other scripts can read the last result.
				if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, 20)) {
						Debug.DrawLine (transform.position, hit.point, Color.magenta);
				}
		}
}
