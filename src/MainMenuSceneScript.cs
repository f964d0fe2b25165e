/*
 * Runs the main menu. Start sets up ads on Android, a looping music source, the rate-us dialog,
 * textures for the music and sound buttons chosen from saved preferences, and touch handlers on
 * the play and more buttons. Update raycasts from the mouse on each left click to handle the
 * driving-style panel, the music toggle and the exit dialogue, and it opens that dialogue on
 * Escape. The static disableButtons flag is raised while the rate-us dialog or the style panel is
 * open and cleared when they close.
 */
using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour {
	RateUsDialog rateusDialog;
		public Texture2D background_mainMenu;
		public Texture2D mainMenu_logo;
		public GUISkin skin_mainmenu_music;
		public GUISkin skin_mainmenu_sound;
		public GUISkin skin_mainmenu_play;
		public GUISkin skin_mainmenu_coinshop;
		public GUISkin skin_mainmenu_help;
		public GUISkin skin_mainmenu_more;
		public GUISkin skin_mainmenu_topapps;
		public GUISkin skin_mainmenu_feedback;
		bool trig;
		float time;
		public AudioClip sound_touch;
		public AudioSource mainmenuSource;
		public Texture2D light1;
		public AudioClip Menubackground;
		public AudioClip soundvocal;
		GameObject PlayButton;
		GameObject FeedbackButton;
		GameObject MoreButton;
		GameObject TopappsButton;
		GameObject leaderboard;
		public GameObject drivingstyle;
		public GameObject tilt;
		public GameObject steering;
		public GameObject settings;
		public GameObject MusicButton;
		public Sprite OffImage;
		public Sprite OnImage;
		bool SoundPlay;
		public GameObject Exitdailogue;
		RaycastHit hit;
		/// <summary>
		/// Public and static, so the value outlives this instance; Start resets it to false each
		/// time the menu loads.
		/// </summary>
		public static bool disableButtons = false;
		void OnApplicationQuit() {
				}
		/// <summary>
		/// Sets the unlocked level count to 20, marks car1 through car4 as owned and records
		/// unlock_all, then saves all of them together.
		/// </summary>
		void UnlockAll(){
				PlayerPrefs.SetInt("levels",20);
				for(int i=1;i<=4;i++)
				{
				PlayerPrefs.SetInt("car"+i,1);
				}
			PlayerPrefs.SetInt("unlock_all",1);
			PlayerPrefs.Save();
				}

		void Start () {
						if (Application.platform == RuntimePlatform.Android) {
			GoogleAnalytics.instance.LogEvent("com.samplestudio.TaxiDriving3D", "Main Menu Select");
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner, AdmobAd.AdLayout.Middle_Centered);
			AdmobAd.Instance().ShowBannerAd();
			
			
			AdmobAd.Instance().ShowInterstitialAd();
	}

		  if(PlayerPrefs.GetInt("steering")==0)
			{
				PlayerPrefs.SetInt("steering",0);
			}
			if(PlayerPrefs.GetInt("steering")==1)
			{
				PlayerPrefs.SetInt("steering",1);
			}

				// Builds a looping AudioSource for the menu background clip, with linear rolloff.
				mainmenuSource=transform.gameObject.AddComponent<AudioSource>();
			    mainmenuSource.clip=Menubackground;
				mainmenuSource.loop=true;
				mainmenuSource.playOnAwake=true;
				mainmenuSource.rolloffMode=AudioRolloffMode.Linear;
						audio.Play();
			


						disableButtons = false;

						Screen.orientation = ScreenOrientation.Landscape;
						rateusDialog = null;
						// The Later and Sure handlers are attached before Show can run, so either
						// button hides the dialog and clears disableButtons.
						rateusDialog = new RateUsDialog ();
						rateusDialog.RateUs_Button_Later_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Later_OnClick);
						rateusDialog.RateUs_Button_Sure_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Sure_OnClick);
		
						// The dialog appears only when "rateus" equals 2. The key is reset to 0
						// before showing, so reaching 2 gives one showing; Sure later sets it to
						// -1.
						if (PlayerPrefs.GetInt ("rateus", 0) == 2 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
								PlayerPrefs.SetInt ("rateus", 0);
								time = Time.time;
								rateusDialog.Show ();
								disableButtons = true;
						}
		
					// Music counts as on when the key is unset. The texture goes on both the
					// normal and the active state, so the button looks the same while pressed.
					if (PlayerPrefs.GetInt ("music", 1) == 1) {
		
							skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
							skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
					}
					else {
		
							skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
							skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
					}
		
					if (PlayerPrefs.GetInt ("sound", 1) == 1) {
		
							skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
							skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
					} else {
		
							skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
							skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
					} 
		
		
		
		
					
				
						// Stores 1 under "ads" and saves on every menu load.
						PlayerPrefs.SetInt ("ads", 1);
						PlayerPrefs.Save ();

						// Subscribes through the Button component's touch-down event; if no object
						// named PlayButton or MoreButton exists, Find returns null and this line
						// throws.
						GameObject.Find ("PlayButton").GetComponent<Button> ().TouchDown_Click_Event += Play_ButtonClick;
	GameObject.Find ("MoreButton").GetComponent<Button> ().TouchDown_Click_Event += More_ButtonClick;
						PlayButton = GameObject.Find ("PlayButton");
						FeedbackButton = GameObject.Find ("FeedbackButton");
						MoreButton = GameObject.Find ("MoreButton");
						TopappsButton = GameObject.Find ("TopappsButton");
						leaderboard = GameObject.Find ("LeaderBoard");
						// Pulses the play button's alpha toward 0.5 over one second, ping-ponging
						// without end.
						iTween.FadeTo (PlayButton,iTween.Hash("alpha",0.5f,"time",1f,"looptype",iTween.LoopType.pingPong) );
		}
		/// <summary>
		/// Rocks the play button to 10 degrees about z and back every two seconds with a bouncing
		/// ease; Start must already have found PlayButton.
		/// </summary>
		public void f1() {
				iTween.RotateTo (PlayButton.transform.gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 10), "time", 2f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.pingPong));
		}
		
		void Play_ButtonClick() {
						Play_ButtonClickSound ();
								Application.LoadLevel (2);
				}
		
		void Feedback_ButtonClick() {
				
						Play_ButtonClickSound ();
		
						AndroidJavaObject activity;
		
						// Gets a static instance from an Android Java class and asks it to send an
						// email with a subject, a package name and a version string;
						// AndroidJavaClass works only in an Android player.
						AndroidJavaClass unityClass = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		
						activity = unityClass.CallStatic<AndroidJavaObject> ("instance");
		
						activity.Call ("sendEmail","Bus Driver 3D simulator","com.samplestudio.busdriver3dsimulator","1.8");
				}
		
		
		void button_Leaderboard(){
				Play_ButtonClickSound ();
		}
		void More_ButtonClick() {
				
						Play_ButtonClickSound ();
						Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
		
		void Store_ButtonClick() {
						Play_ButtonClickSound ();
			Application.LoadLevel(3);
		}
		
		void Topapps_ButtonClick() {
						Play_ButtonClickSound ();
		}


		void LoadAdNetworks() {
					}

		void Update () {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		 
			if (Physics.Raycast (ray, out hit)) {
								if (Input.GetMouseButtonDown (0)) {
					
										// Clicking settings opens the driving-style panel and
										// raises disableButtons; steering stores 0 and tilt stores
										// 1 under "steering", and both close the panel.
										if (hit.collider.gameObject == settings) {
												drivingstyle.SetActive (true);
												disableButtons = true;
										}
										if (hit.collider.gameObject == steering) {
												PlayerPrefs.SetInt ("steering", 0);
												disableButtons = false;
						
												drivingstyle.SetActive (false);
										}
										if (hit.collider.gameObject == tilt) {
							
												PlayerPrefs.SetInt ("steering", 1);
												disableButtons = false;
												drivingstyle.SetActive (false);
										}
								if (hit.collider.gameObject == MusicButton) {
									// SoundPlay is true while music is muted. The first click
									// shows OnImage and sets volume 0, and the next click shows
									// OffImage and restores volume 1.
									if (!SoundPlay) {
											MusicButton.GetComponent<SpriteRenderer> ().sprite = OnImage;
											transform.GetComponent<AudioSource> ().volume = 0;

											SoundPlay = true;
									} else {
											MusicButton.GetComponent<SpriteRenderer> ().sprite = OffImage;
											transform.GetComponent<AudioSource> ().volume = 1;
											SoundPlay = false;

									}
							}
										// Child 0 of the exit dialogue quits the application, and
										// child 1 closes the dialogue.
										if (hit.collider.gameObject == Exitdailogue.transform.GetChild (0).gameObject) {
							Application.Quit ();
						}
						if (hit.collider.gameObject == Exitdailogue.transform.GetChild (1).gameObject) {
							Exitdailogue.SetActive (false);
						}
								}
			}
					// Checked outside the raycast, so Escape, which is the Android back key, opens
					// the exit dialogue even when nothing is under the pointer.
					if (Input.GetKeyDown (KeyCode.Escape)) {
						Exitdailogue.SetActive(true);
				}
		}
		void OnGUI() {
						
						if (rateusDialog != null && rateusDialog.isShown) {
								GUI.enabled = false;
						}

						if (rateusDialog != null && rateusDialog.isShown) {
								GUI.enabled = true;
								// Draws the dialog only while it reports isShown.
								rateusDialog.OnGUI ();
						}
			
						}
		
		void Play_ButtonClickSound() {
						audio.PlayOneShot (sound_touch);
					}

		void RateUs_Button_Sure_OnClick ()
		{
				// -1 records that the user agreed, so the key can no longer match the value 2 that
				// shows the dialog in Start.
				PlayerPrefs.SetInt ("rateus", -1);
				PlayerPrefs.Save ();		
		
				rateusDialog.Hide ();
		
				Play_ButtonClickSound ();
		
				disableButtons = false;
		}
		
		void RateUs_Button_Later_OnClick ()
		{
				// Later only hides the dialog; "rateus" keeps the 0 that Start wrote.
				rateusDialog.Hide ();
		
				Play_ButtonClickSound ();
		
				disableButtons = false;
		}
}
