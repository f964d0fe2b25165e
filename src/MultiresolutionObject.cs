using UnityEngine;

/// <summary>
/// Always stretches the x scale and x position by the aspect factor. MultiScaleX applies only the
/// position part to any object.
/// </summary>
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
				float Y1 = transform.localScale.y;
				float X11 = X1 * 480 / 800 * height / width;
				float X12 = X1 * 480 / 800 * width / height;
				float X21 = X1 * 800 / 480 * width / height;
				float X22 = X1 * 800 / 480 * height / width;
				float Y11 = Y1 * 480 / 800 * height / width;
				float Y12 = Y1 * 480 / 800 * width / height;
				float Y21 = Y1 * 800 / 480 * width / height;
				float Y22 = Y1 * 800 / 480 * height / width;

				// Only X12, which is (480/800) × (width/height), is applied. At 960x540 a scale of
				// 2 becomes 2 × 0.6 × 1.778 = 2.133.
				transform.localScale = new Vector3 (X12, transform.localScale.y, transform.localScale.z);
	
				float x = transform.localPosition.x * 480 / 800 * width / height;
				transform.localPosition = new Vector3 (x, transform.localPosition.y, transform.localPosition.z);
		}
	/// <summary>
	/// Each call multiplies the current x again, so calling it twice on one object compounds the
	/// factor. At 800x480 the position is unchanged.
	/// </summary>
	public static void MultiScaleX(GameObject obj){
		
		float x = obj.transform.localPosition.x * 480 / 800 * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3 (x, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
