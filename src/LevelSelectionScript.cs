/*
 * Drives the level-select screen. On start it makes sure at least one level is unlocked in
 * PlayerPrefs and shows the lock overlays for the rest. Each frame it raycasts from the mouse
 * position, and on a left click it sends the hit collider to one of four actions: launching a
 * level, the locked-level message, switching between two pages, or the back button. Update sets
 * the public field i to the clicked level's index before calling CheckLevelIslocked, which reads
 * that same field.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour
{
		public Transform[] Levels;
		RaycastHit hit;
		int CurrentlevelNumber;
		/// <summary>
		/// Number of unlocked levels, read from the "levels" key; entries of Levels with an index
		/// below it are playable.
		/// </summary>
		int unlocklevel;
		[HideInInspector]
		public int i;
		public GameObject LevelLockedMessage;
		public GameObject Screen1;
		public GameObject Screen2;
		public GameObject Left;
		public GameObject Right;
		/// <summary>
		/// Lock overlays indexed like Levels; SetLock shows every lock from unlocklevel onward.
		/// </summary>
		public Transform[] locks;
		public GameObject BackButton;
		public AudioClip touch;
		public GameObject loading;
	// Use this for initialization
	void Start ()
		{
		if (Application.platform == RuntimePlatform.Android)
			{
				AdmobAd.Instance().DestroyBannerAd();
				AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner, AdmobAd.AdLayout.Top_Centered);
				AdmobAd.Instance().LoadInterstitialAd(false);
			}
				// A missing or zero "levels" key is raised to 1, so the first level is always
				// open.
				if (PlayerPrefs.GetInt ("levels", 0) == 0) {
						PlayerPrefs.SetInt ("levels", 1);
				}
				unlocklevel = PlayerPrefs.GetInt ("levels");
				Debug.Log (unlocklevel);
				SetLock ();
		}
	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
						if (Input.GetMouseButtonDown (0)) {
				// Uses the field i rather than a local, because CheckLevelIslocked reads i to
				// decide which level to load.
				for(i=0;i<Levels.Length;i++){
					if (hit.collider.gameObject == Levels [i].gameObject) {
							CheckLevelIslocked();
							audio.PlayOneShot(touch);
					}
				}


				// Child 0 of the locked message acts as its close button.
				if (hit.collider.gameObject == LevelLockedMessage.transform.GetChild (0).gameObject) {
					audio.PlayOneShot(touch);
					LevelLockedMessage.SetActive (false);
				}
				// Left shows Screen1 and swaps itself for Right, and Right does the mirror, so
				// only one page and one arrow are visible at a time.
				if(hit.collider.gameObject == Left)
				{
						audio.PlayOneShot(touch);
						Right.gameObject.SetActive(true);
						Left.gameObject.SetActive(false);
						Screen2.SetActive(false);
						Screen1.SetActive(true);
				}
				if(hit.collider.gameObject == Right)
				{
					audio.PlayOneShot(touch);
					Right.SetActive(false);
					Left.gameObject.SetActive(true);
					Screen1.SetActive(false);
					Screen2.SetActive(true);
				}
				if(hit.collider.gameObject == BackButton)
				{
					audio.PlayOneShot(touch);
					Application.LoadLevel(0);
				}
					   }
				}
		}
		public void CheckLevelIslocked ()
	{
				// Entry i maps to build scene i+3. With unlocklevel 3, entries 0 to 2 load and
				// entry 2 loads scene 5. Mode and MaxEarning are reset to 0 before the load, and
				// higher entries show the locked message instead.
				if (i < unlocklevel) {
			Debug.Log(i+4);
			PlayerPrefs.SetInt ("level",i+3);
			PlayerPrefs.Save ();
			PlayerPrefs.SetInt("Mode",0);
			PlayerPrefs.SetInt("MaxEarning",0);
			loading.SetActive(true);
			Application.LoadLevel (PlayerPrefs.GetInt ("level"));
						
				} else {
						LevelLockedMessage.SetActive (true);
				}
		}
		public void SetLock ()
	{
			// With unlocklevel 1 and five locks, locks 1 to 4 are shown and lock 0 is left as it
			// is in the scene.
			for (int i = unlocklevel; i < locks.Length; i++) {
						locks [i].gameObject.SetActive (true);
				}
		}
}
