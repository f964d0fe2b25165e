/*
 * Runs one taxi-driving gameplay scene. Start picks the car and builds a GameTimer from the
 * scene's entry in leveltimes. It also wires the pause panel and the game-over, exit and restart
 * dialogs, then starts the timer and the car. Pause and resume go through PauseGame and
 * ResumeGame, which pause the timer and pass a flag to the car's Pause handlers. The level ends in
 * SetGameOverWithCrash, which GameTimer also calls with 2 when its duration runs out; it writes
 * the result to PlayerPrefs and loads the GameOver scene. The static flags and leveltimes are
 * shared with GameTimer, and OnGUI draws the HUD plus whichever dialog is shown.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {
	public GameGUI gameGUI;
	
	private GameTimer gameTimer;
	private GameObject prefab_game_timer;

	public GameObject pausedalog;
	private GUISkin skin_font;
	
	public  Camera hcamera;
	/// <summary>
	/// Static, so these flags keep their values across scene reloads; ResetGame clears them at each
	/// Start.
	/// </summary>
	public static bool isGameOver = false;
	public static bool isGamePaused = false;
	public static bool isCrashed = false;
	
	private  int totalCars = 5;
	
	private GameObject selectedCar;
    public bool gamegui = true;
	public bool font = true;
	private bool dialoguecheck = true;
	
	private int totalcash;
	private int totalcoins;

	private int highscore;
	public static int life = 5;
	private int level;
	
	private bool isGameStarted = false;
	
	// Dialogs
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	Dailogesbutton pausedalogscript;
	Rotation rotate;

	
	public Sprite permannet;
	private SpritesheetAnimation lifebar;
	private Texture2D bg_transparent;
	public GameObject loading;
	public GameObject Licence;
	public GameObject Ok;
	RaycastHit hit;
	private int  count=0;
	
	// levels time duration
	public static int[] leveltimes;

	
	private AudioClip sound_ignition;
	private AudioClip sound_win;
	private AudioClip sound_fail;
	private AudioClip sound_star;
	private AudioClip sound_touch;
	private AudioClip sound_crash;
	private AudioClip sound_coinMixer;
	int formula;
	
	// Best and worst time per level
	int[] Level_BestTime;
	int[] Level_WorstTime;
	
	// Coin delay per level
	int[] CoinDelay_Array;
	
	
	// Level Name
	private Texture2D levelName;
	
	GameObject coin;
	CoinScript coinScript;
	GameObject label;//Coin.....
	
	public GameObject resume;
	public GameObject mainmenu;
	public GameObject restart;
	int showUnlockDialog = 0;
	bool showHintDialog = false;
	
	//images and skin for hint dialog
	Texture2D texture_dialog_carUnlock;
	Texture2D texture_dialog_carHint;
	Texture2D texture_Bike;
	Texture2D texture_dialog_sureUnlock;
	Texture2D texture_dialog_useit;
	GUISkin button_Ok;
	GUISkin button_Dismiss;
	GUISkin button_UnlockIt;
	GUISkin button_GetIt;
	GUISkin button_UseIt;
	GUISkin button_Later;
	GUISkin skin_font_hint;
	//===============
	//Unlocked Car Name
	int unlockedCash;
	int unlockedCoins;
	string unlockedName;
	//==============
	//Costoom Dialog
	UnlockCarDialog unlockCarDialog;
	
	/// <summary>
	/// Clears the static flags and reloads cash. The gameTimer.Resume call here is harmless because
	/// StartTime later calls reset, which zeroes paused_seconds. The timer must already exist when
	/// this runs.
	/// </summary>
	void ResetGame()
	{
		// Reset game time
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		
		totalcash = PlayerPrefs.GetInt("cash", 0);
		
		gameTimer.Resume();
		isGameStarted = false;
		
		
	}
	
	void Start () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{      
            AdmobAd.Instance().DestroyBannerAd();
            AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
			AdmobAd.Instance().ShowBannerAd(); 
			AdmobAd.Instance().ShowInterstitialAd();
		}
		
		
		// load level and time duration
		leveltimes = new int [] {100, 200, 300, 400, 500, 600, 700, 800, 900, 950, 800, 200, 200, 250, 300, 400, 450, 500, 460, 400};
		
		
		// adding relevant scripts to button 
		if(dialoguecheck)
		{
			pausedalogscript = resume.GetComponent<Dailogesbutton>();
			pausedalogscript.Touch_down_click +=new System.Action(Button_Resume_OnClick);
			
			pausedalogscript = mainmenu.GetComponent<Dailogesbutton>();
			pausedalogscript.Touch_down_click+= new System.Action(Button_MainMenu_OnClick);
			
			pausedalogscript = restart.GetComponent<Dailogesbutton>();
			pausedalogscript.Touch_down_click+= new System.Action(Button_Restart_OnClick);

		}

		// Replaces the inspector camera with any camera named "hcamera"; if several match, the
		// last one wins, and if none match the inspector value stays. Update raycasts through this
		// camera.
		for(int i=0; i<Camera.allCameras.Length; i++)
		{
			if(Camera.allCameras[i].name == "hcamera")
			{
				hcamera = Camera.allCameras[i];
			}
		}
		
		level = Application .loadedLevel ;
		
		//===========================================
		//  Coin time for every level
		//============================================
		Level_BestTime = new int[] {17,19,24,23,18,25,25,20,26,35,	32,40,30,40,50,43,35,28,54,36};
		Level_WorstTime = new int[] {30,30,30,120,60,30,50,50,55,35,50,50,60,120,120,120,60,60,120,120};
		CoinDelay_Array = new int[] {10,10,10,10,10,17,20,17,18,15,  23,21,20,21,30,35,18,20,27,27};
	
	
		// LEVEL NAME
		levelName =(Texture2D)Resources.Load("Names/l"+(level-3),typeof(Texture2D));
		
		
		// Get cars properties
		string carName = "taxi1";
		
		// Force landscape mode
		Screen.orientation = ScreenOrientation.Landscape;
		
		PlayerPrefs.SetFloat("gametime", 2000f);
		
		
		
		// Load sounds
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1",typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win",typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail",typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star",typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click",typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash",typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5",typeof(AudioClip));
		
		// select car
        foreach (GameObject car in GameObject.FindGameObjectsWithTag("Cars"))
        {
			if (car.name == carName)
			{
				selectedCar = GameObject.Find(carName);
			}
			else
			{
				car.SetActive (false);
			}
			
		}
		selectedCar.SetActive(true);
		rotate = selectedCar.GetComponent<Rotation>();
		
		// Add a source for the car sounds
		gameObject.AddComponent (typeof(AudioSource));
		
		totalcash = PlayerPrefs.GetInt("score", 0);
		
		PlayerPrefs.SetInt("car1",1);
        
		// Create game timer
		prefab_game_timer = new GameObject("GameTimer");
        prefab_game_timer.AddComponent("GameTimer");
		gameTimer = CreateGameTimer(leveltimes[Application.loadedLevel - 3]);
		prefab_game_timer.SetActive(false);
		
		
		
		// Init game GUI 
		gameGUI = new GameGUI();
		gameGUI.MainMenu_Button_Pause_OnClick += new GameGUI.OnClickEvent(MainMenu_Button_Pause_OnClick);
		
		// Init game over dialog
		gameOverDialog = new GameOverDialog();
		gameOverDialog.Button_Restart_OnClick += new GameOverDialog.OnClickEvent(Button_Restart_OnClick);
		gameOverDialog.Button_MainMenu_OnClick += new GameOverDialog.OnClickEvent(Button_MainMenu_OnClick);
		gameOverDialog.Button_Next_OnClick += new GameOverDialog.OnClickEvent(Button_Next_OnClick);
		gameOverDialog.Leader_board +=new System.Action(leader_board_button);
		// Init exit dialog
		exitDialog = new ConfirmationExitDialog();
		exitDialog.Exit_Button_Yes_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_Yes_OnClick);
		exitDialog.Exit_Button_No_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_No_OnClick);
		
		// Init restart dialog
		restartDialog = new ConfirmationRestartDialog();
		restartDialog.Restart_Button_Yes_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_Yes_OnClick);
		restartDialog.Restart_Button_No_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_No_OnClick);
		
		
        
		bg_transparent = (Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu",typeof(GUISkin));
		
		// Must come after the timer is created, because ResetGame calls gameTimer.Resume.
		ResetGame();
		
		// GameTimer finds this object by the GamePlay tag to send SetGameOverWithCrash.
		transform.tag = "GamePlay";
		
		
		LoadHintDialog();
		skin_font.label.fontSize = (int)Utils.getY(20);
		
		// Rescales the loading panel's x from the 800x480 layout to the screen aspect; for
		// example, x = 100 on a 1920x1080 screen gives 100 * 0.6 * 1.778 ≈ 106.7.
		float xStart = loading.transform.localPosition.x*480/800*Screen.width/Screen.height;
		loading.transform.localPosition = new Vector3(xStart,loading.transform.localPosition.y,loading.transform.localPosition.z);
		
		Debug.Log(selectedCar.name);
		
		gameTimer.StartTime();
		
		selectedCar.GetComponent("CarController").SendMessage("isGameStarted",true);
		isGameStarted = true;
		
		}
	void button_k()
	{
		
	}
	void leader_board_button()
	{
		
	}
	/// <summary>
	/// On scene 4 this shows the Licence panel, whose Ok button is handled in Update and loads
	/// scene 5; it also hides the HUD and sets stopsteer false. On other scenes it calls
	/// loadCarUnlockDialog.
	/// </summary>
	private void Button_Next_OnClick()
	{
		loading.SetActive(true);
		Play_ButtonClickSound();
		gameOverDialog.Hide();
		if(Application.loadedLevel == 4){
			Licence.SetActive(true);
			gamegui = false;
			font = false;
			rotate.stopsteer = false;
		}else{
			loadCarUnlockDialog();
		}
		
	}
	/// <summary>
	/// After game over it hides the dialog, pauses the timer and sends false to the car's Pause
	/// before reloading. From the pause panel it only hides the panel and reloads. Start's
	/// ResetGame clears the static state either way.
	/// </summary>
	private void Button_Restart_OnClick()
	{
		Play_ButtonClickSound();
	
		if(isGameOver)
		{
			gameOverDialog.Hide();
			gameTimer.Pause();
			StopGameObjects(false);
			Application.LoadLevel(Application .loadedLevel );
		}
		else
		{
			dialoguecheck = false;
			pausedalog.SetActive(false);
			Application.LoadLevel(Application.loadedLevel);
		}
		
	}
	private void Restart_Button_Yes_OnClick()
	{
		
		loading.SetActive(true);
		gamegui = true;
		font = true;
		rotate.stopsteer = true;
		Play_ButtonClickSound();
		Application.LoadLevel(Application .loadedLevel);
	}
	private void Restart_Button_No_OnClick()
	{
		Play_ButtonClickSound();
		restartDialog.Hide();
		dialoguecheck = true;
		pausedalog.SetActive(true);
	}
	
	/// <summary>
	/// After game over this goes straight to scene 0 and sets ad_flag to 2; during play it hides
	/// the HUD and pause panel and asks for confirmation first.
	/// </summary>
	private void Button_MainMenu_OnClick()
	{
		Play_ButtonClickSound();
		
		if(isGameOver)
		{
			loading.SetActive(true);
			PlayerPrefs.SetInt("ad_flag",2);
			PlayerPrefs.Save();
			Application.LoadLevel(0);
		}
		else
		{
			
			dialoguecheck = false;
			exitDialog.Show();
			gamegui = false;
			pausedalog.SetActive(false);
		}
	}
	
	private void Button_Resume_OnClick()
	{	rotate.stopsteer = true;
		gamegui = true;
		font = true;
		Play_ButtonClickSound();
		pausedalog.SetActive(false);
		isGamePaused = false;
		ResumeGame();
	}
	
	/// <summary>
	/// Ignored until Start has finished; hides the HUD, sets stopsteer false, shows the pause panel
	/// and freezes the timer and car.
	/// </summary>
	private void MainMenu_Button_Pause_OnClick()
	{
		if(isGameStarted){
			gamegui = false;
			font = false;
			Play_ButtonClickSound();
			rotate.stopsteer = false;
			pausedalog.SetActive(true);
			isGamePaused = true;
			PauseGame();}

	}
	
	private void Exit_Button_Yes_OnClick()
	{
		loading.SetActive(true);
		Play_ButtonClickSound();
		// A stored -1 is left unchanged; any other value is counted up, so 2 becomes 3.
		if(PlayerPrefs.GetInt("rateus",0)!= -1){
			PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
		}
		PlayerPrefs.SetInt("ad_flag",2);
		PlayerPrefs.Save();
		Application.LoadLevel(0);
	}
	
	private void Exit_Button_No_OnClick()
	{
		dialoguecheck = true;
		Play_ButtonClickSound();
		exitDialog.Hide();
		pausedalog.SetActive(true);
	}
	
	private void PauseGame()
	{
		gameTimer.Pause();
		StopGameObjects(true);
	}
	
	private void ResumeGame()
	{
		gameTimer.Resume();
		StopGameObjects(false);
	}
	
	/// <summary>
	/// Passes stop to the Pause handlers of the car's Rotation and CarController; PauseGame sends
	/// true and ResumeGame sends false.
	/// </summary>
	public  void StopGameObjects(bool stop)
	{
		selectedCar.GetComponent("Rotation").SendMessage("Pause", stop);
		selectedCar.GetComponent("CarController").SendMessage("Pause", stop);
		
	}
	
	
	private void RateUs_Button_Sure_OnClick()
	{
		
		
		Play_ButtonClickSound();
		
	}
	
	private void  Button_Continue_OnClick()
	{
		Play_ButtonClickSound();
		
		
	}
	
	/// <summary>
	/// Restarts the count from now: reset clears paused time and startTime, then StartTime marks
	/// the new start.
	/// </summary>
	public void RestartPassengerTime()
	{
		gameTimer.reset();
		gameTimer.StartTime();
	}
	
    /// <summary>
    /// val 1 records a completed level (LevelcompleteMode 1); val 2, which GameTimer sends on
    /// timeout, records mode 3. Any other value only stores the time and vibrates. For example, 135
    /// elapsed seconds store "135 sec", mm 2 and ss 15.
    /// </summary>
    public void SetGameOverWithCrash(int val)
    {
		//Time 
		int elapsed_seconds = gameTimer.GetElapsedTime();
		
        PlayerPrefs.SetString("time", elapsed_seconds + " sec");
		
		
		PlayerPrefs.SetInt("mm", elapsed_seconds / 60);
		PlayerPrefs.SetInt("ss", elapsed_seconds % 60);
		
		Handheld.Vibrate();
		
		if(val == 1) 
		{
			Debug.Log("here");
			StopGameObjects(true);
			
			if(Application.platform == RuntimePlatform.Android)
		    {
				GoogleAnalytics.instance.LogEvent("com.ValnoMex.TaxiDriving3D", "Game Completed");
				
			}
			
			gameTimer.Pause();
			
			isGameOver = true;
			isCrashed = false;
			
			// Raises the unlocked-level count to loadedLevel - 1; on scene 4 with levels at 1 or 2
			// it becomes 3, and a higher value is left alone.
			if(PlayerPrefs.GetInt("levels", 1) <= Application.loadedLevel - 2)
			{
			    PlayerPrefs.SetInt("levels", Application.loadedLevel - 2 + 1);
			}
			
			
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			
			PlayerPrefs.SetInt("LevelcompleteMode", 1);
			PlayerPrefs.SetInt("NextLevel", Application.loadedLevel);
			Application.LoadLevel("GameOver");
		}
		else if(val == 2) 
		{
			isCrashed = true;
			isGameOver = true;
			gameTimer.Pause();
			
			StopGameObjects(true);
			
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			
			PlayerPrefs.SetInt("LevelcompleteMode", 3);
			PlayerPrefs.SetInt("NextLevel", Application.loadedLevel);
			Application.LoadLevel("GameOver");
		}
		
		PlayerPrefs.Save();
        
          
        
    }
	
	
	void Update () {
		// Escape pauses only while no game-over dialog is shown and the game isn't over.
		if(!gameOverDialog.isShown && !isGameOver && Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu_Button_Pause_OnClick();
		}

		
			// Raycasts through hcamera every frame; a click on the Ok object only counts on scene
			// 4, where it loads the next scene.
			Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
			
			// Clicking Ok
			if(Physics.Raycast(ray,out hit))
			{
				if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == Ok && Application.loadedLevel == 4)
				{
					Play_ButtonClickSound();
					Application.LoadLevel(Application.loadedLevel + 1);
				}
			}
		
     }
	
	
		/// <summary>
		/// Clones the deactivated-later template and sets the limit, in seconds, after which the
		/// clone's Toggle fires.
		/// </summary>
		private GameTimer CreateGameTimer(int delay_)
		{
		
		
		GameObject go = (GameObject)Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer gameTimer = (GameTimer)go.GetComponent("GameTimer");
		
		gameTimer.SetTimeDuration(delay_); // refresh time every delay_ seconds
		
		return gameTimer;
	}
	
	void OnGUI()
	{
		// Game GUI
		if(gamegui){
		gameGUI.OnGUI();}
		
	    GUI.skin = skin_font;
		// The font flag hides the rupees and passengers counts together with the HUD while a panel
		// is up.
		if(font){
		GUI.Label(new Rect(Utils.getX(700),Utils.getY(85),200,100), ""+PlayerPrefs.GetInt("rupees"));
		GUI.Label(new Rect(Utils.getX(700),Utils.getY(115),200,100), "" + PlayerPrefs.GetInt("passengers"));
		}
		
		
		
		// Dialogs draw at depth 1, which Unity places above the timer's depth 2, so the
		// transparent backdrop covers the timer.
		GUI.depth = 1;
		
		if(gameOverDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
			
			gameOverDialog.OnGUI();
		}
		
		if(exitDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
			
			exitDialog.OnGUI();
		}
		
		
		if(restartDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
			
			restartDialog.OnGUI();
		}
	}

	 //=====================================
	 //CAR UNLOCK DIALOG
	 //======================================
	 private void LoadHintDialog()
	{
		
	}
	 private void loadCarUnlockDialog()
	{
	}
	
	public void UnlockCar_Yes_OnClick()
	{
	}
	
	public void UnlockCar_No_OnClick()
	{
		unlockCarDialog.Hide();
		Play_ButtonClickSound();
		
	}
	
	private void GUI_CarUnlock()
	{
	}
	
	/// <summary>
	/// Needs the AudioSource added in Start.
	/// </summary>
	private void Play_ButtonClickSound()
	{
		audio.PlayOneShot(this.sound_touch);
	}
}
