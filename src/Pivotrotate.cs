/*
 * Turns this transform about the y axis to one of three fixed local rotations when asked: 180
 * degrees, 0 degrees, or -165 degrees. Each call replaces the rotation outright rather than adding
 * to it.
 */
using UnityEngine;

public class Pivotrotate : MonoBehaviour {
	bool CameraMove;
	bool CameraMovefront;
	// Use this for initialization
	void Start () 
		{
		}
		// Update is called once per frame
		void Update () {
		if(CameraMove){
		}
		
		if(CameraMovefront){
			CameraMovefront=false;
			}
		}
		public void SetcameraFlag(){
				transform.localRotation=Quaternion.Euler(0,180,0);
		}
		public void SetCameraFlagfront(){
		transform.localRotation=Quaternion.Euler(0,0,0);
		}
		public void SetCameraSlightRight(){
		transform.localRotation=Quaternion.Euler(0,-165,0);
		}
}
