/*
 * Handles a level-select scene of 3D buttons by raycasting a mouse click or a first-touch began
 * from the main camera. Back loads scene 1. Five-passenger sets Mode 0 and MaxEarning 0 and loads
 * scene 3. Ten-passenger loads scene 4 only when UnlockedCars is 1 and otherwise shows the locked
 * dialog. MaxEarnig loads scene 5 only when Unlock is "yes" and otherwise shows a locked message,
 * which Ok hides. Input is ignored while the dialog is shown.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour {
	private LevelLockedDialog dialog;
	public AudioClip sound_touch;
	RaycastHit hit;
	public GameObject FivePassenger;
	public GameObject tenpassenger;
	public GameObject backButton;
	public GameObject loading;
	public GameObject MaxEarnig;
	public GameObject LevelLockedMessage;
	public GameObject OkButton;
	
	void Start () 
	{
		dialog = new LevelLockedDialog();
		dialog.sound_click += new System.Action(sound_click);
		
		// Imported for the mobile devices that do not support this configuration in PlayerSetting
		Screen.orientation = ScreenOrientation.Landscape;
	}
	
	void Update () {

	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// While the locked dialog is up, taps on the 3D buttons do nothing.
			if(!dialog.isShown)
			{
				if(Input.GetMouseButtonDown(0) || isTouchDown())
				{
					if(Physics.Raycast(ray,out hit))
					{
						if(hit.collider.gameObject == backButton)
					   {
						Play_ButtonClickSound();
						Application.LoadLevel(1);
					   }
					   
						if(Physics.Raycast(ray,out hit) && hit.collider.gameObject == FivePassenger)
					{
						Play_ButtonClickSound();
						PlayerPrefs.SetInt("Mode",0);
						PlayerPrefs.SetInt("MaxEarning",0);
						loading.SetActive(true);
						Application.LoadLevel(3);
					}
					
					if(Physics.Raycast(ray,out hit) && hit.collider.gameObject == tenpassenger)
					{
						if (PlayerPrefs.GetInt("UnlockedCars")==1)
						{
							
						Play_ButtonClickSound();
						PlayerPrefs.SetInt("Mode",0);
						PlayerPrefs.SetInt("MaxEarning",2);
						loading.SetActive(true);
						Application.LoadLevel(4);
						}
						else
						{
							dialog.Show();
						}
					  }
					
					   // Uses hit from the raycasts above, so it checks the same object the tap
					   // landed on.
					   if(hit.collider.gameObject == MaxEarnig)
					  {
						if (PlayerPrefs.GetString("Unlock") == "yes")
							  {
							Play_ButtonClickSound();
							PlayerPrefs.SetInt("MaxEarning",1);
							loading.SetActive(true);
							Application.LoadLevel(5);
								  } 
							else{
							Play_ButtonClickSound();
							LevelLockedMessage.SetActive(true);
							}
					  }
					   if(hit.collider.gameObject == OkButton)
					  {
							Play_ButtonClickSound();
							LevelLockedMessage.SetActive(false);
					  }
					
					}
			}
		}
	}
	
	public void sound_click()
	{
		audio.PlayOneShot(sound_touch);
	}
	
	void OnGUI()
	{
		if(dialog.isShown)
		{
			// GUI is disabled for anything drawn between these lines and enabled again before the
			// dialog, so only the dialog takes input.
			GUI.enabled = false;
		}
		
		
		// Handle the gui after the 3D objects to block it, this way we can deactivate the gui while the
		// dialog is shown
		
		
		if(dialog.isShown)
		{
			GUI.enabled = true;
			dialog.OnGUI();
		}
	}
	
	/// <summary>
	/// Maps a coordinate from the 800-wide layout to the screen; 400 on a 1280-wide screen gives
	/// 640.
	/// </summary>
	private float getX(float valX)
	{
		float pourcent = valX/800*100;
		return (pourcent/100)*Screen.width;
	}
	
	private float getY(float valY)
	{
		float pourcent = valY/480*100;
		
		return (pourcent/100)*Screen.height;
	}
	
	/// <summary>
	/// True only on the frame the first touch begins, so a held finger clicks once.
	/// </summary>
	private bool isTouchDown()
	{
		if(Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began)
			{
				return true;
			}
		}
		
		return false;
	}
	private bool isTouchMoved()
	{
		if(Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Moved)
			{
				return true;
			}
		}
		
		return false;
	}
	private bool isTouchEnded()
	{
		if(Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		
		return false;
	}
	
	private void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
