/*
 * Stretches the local x scale and the local x position once at start by 480/800 times the screen's
 * width-to-height ratio; each flag turns one of the two adjustments on or off. At 800x480 the
 * factor is 0.6 × 1.667 = 1.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {
	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	// Use this for initialization
	void Start () {
		float width=Screen.width;
		float height=Screen.height;
        float X1 = transform.localScale.x;
        float X2 =X1 * 480 / 800*width/height ;
		if(MultiresScale){
			transform.localScale=new Vector3(X2,transform.localScale.y,transform.localScale.z);
		}
		if(MultiresPosition){
			float x=transform.localPosition.x*480/800*width/height;
			transform.localPosition=new Vector3(x,transform.localPosition.y,transform.localPosition.z);
			}

		}	
}
