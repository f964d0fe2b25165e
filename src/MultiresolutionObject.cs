/*
 * Forces landscape orientation, then stretches this sprite's x scale and x position at start by
 * 480/800 times the screen aspect ratio. MultiScaleX applies only the position part to any given
 * object.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

	public float x;
	public float y;
	SpriteRenderer render;
	// Use this for initialization
	void Start () {
				Screen.orientation = ScreenOrientation.Landscape;
				render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer> ().renderer;
				Vector3 screenpos = Camera.main.WorldToScreenPoint (render.transform.localScale);
				float width = Screen.width;
				float height = Screen.height;
				float X1 = transform.localScale.x;
				float X2 = X1 * 480 / 800 * width / height;

				// The x scale is stretched by (480/800) × (width/height). At 960x540 a scale of
				// 2 becomes 2 × 0.6 × 1.778 = 2.133.
				transform.localScale = new Vector3 (X2, transform.localScale.y, transform.localScale.z);
	
				// Position uses the same factor as scale, so an x of 5 at 960x540 moves to about
				// 5.33.
				float x = transform.localPosition.x * 480 / 800 * width / height;
				transform.localPosition = new Vector3 (x, transform.localPosition.y, transform.localPosition.z);
		}
	/// <summary>
	/// Repeated calls compound the stretch, because each call multiplies the current x again.
	/// </summary>
	public static void MultiScaleX(GameObject obj){
		
		float x = obj.transform.localPosition.x * 480 / 800 * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3 (x, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
