using UnityEngine;

/// <summary>
/// A 3D button: raises TouchDown_Click_Event on the frame it is tapped, when a ray from the main
/// camera through the tap hits its collider.
/// </summary>
public class Button : MonoBehaviour {
	public event System.Action TouchDown_Click_Event;
	RaycastHit hit;

	void Update()
	{
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event();
		}
	}
}
