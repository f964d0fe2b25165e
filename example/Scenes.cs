// The host's part: builds each scene's objects, as Unity's scene files would, with the names, tags,
// children, colliders and public fields the scripts read. The camera looks along +z from the origin,
// so a tappable box at (x, y) shows x, y pixels from the screen centre.
using System.Linq;
using UnityEngine;

static class Scenes {
	/// <summary>
	/// There are twenty-four names: MainMenu 0, LevelSelection 1, ModeSelection 2, Level1 to
	/// Level20 at 3 to 22, and GameOver 23; Build and Application.LoadLevel go by these indexes.
	/// </summary>
	public static readonly string[] Names = new[] { "MainMenu", "LevelSelection", "ModeSelection" }
		.Concat (Enumerable.Range (1, 20).Select (n => "Level" + n)).Concat (new[] { "GameOver" }).ToArray ();

	public static void Build (int level) {
		// Indexes 3 to 22 all get the same level layout; 23, GameOver, builds nothing, so that
		// scene stays empty.
		if (level == 0) MainMenu ();
		else if (level == 1) LevelSelection ();
		else if (level == 2) ModeSelection ();
		else if (level < 23) Level ();
	}

	static GameObject Obj (string name, float x, float y, float z, GameObject parent = null) {
		// This object has no collider, so no ray ever hits it; Box adds one.
		GameObject o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Box (string name, float x, float y, float z, float width, float height, GameObject parent = null) {
		GameObject o = Obj (name, x, y, z, parent);
		// The scale is the box's size, because the engine treats a collider as a box of its
		// localScale around its position; here it is 1 deep along z.
		o.transform.localScale = new Vector3 (width, height, 1);
		o.AddComponent<Collider> ();
		return o;
	}

	static GameObject Hidden (GameObject o) {
		o.SetActive (false);
		return o;
	}

	static GameObject Camera () {
		GameObject camera = Obj ("Main Camera", 0, 0, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	// The scene's script, on an object that has an AudioSource to play its clicks through.
	static T Script<T> (string name) where T : Component {
		// Each scene built this way gets its camera here, so callers make none of their own.
		Camera ();
		GameObject o = Obj (name, 0, 0, 0);
		o.AddComponent<AudioSource> ();
		return o.AddComponent<T> ();
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static void MainMenu () {
		Camera ();
		MainMenuSceneScript menu = Obj ("MainMenu", 0, 0, 0).AddComponent<MainMenuSceneScript> ();
		menu.skin_mainmenu_music = new GUISkin ();
		menu.skin_mainmenu_sound = new GUISkin ();
		menu.Menubackground = Clip ("Menubackground");
		menu.sound_touch = Clip ("touch");
		menu.OffImage = new Sprite { name = "OffImage" };
		menu.OnImage = new Sprite { name = "OnImage" };
		// Menu buttons sit at z 10 and the dialogs' boxes at z 5, nearer the camera at the origin,
		// so where both lie under a tap the ray hits the dialog first.
		menu.settings = Box ("settings", -250, 150, 10, 100, 60);
		GameObject play = Box ("PlayButton", 0, 150, 10, 160, 80);
		play.AddComponent<SpriteRenderer> ();
		play.AddComponent<Button> ();
		Box ("MoreButton", 250, 150, 10, 100, 60).AddComponent<Button> ();
		menu.drivingstyle = Obj ("drivingstyle", 0, 0, 5);
		menu.steering = Box ("steering", -100, 0, 5, 120, 60, menu.drivingstyle);
		menu.tilt = Box ("tilt", 100, 0, 5, 120, 60, menu.drivingstyle);
		// The object is hidden only after its children are added, so they are inactive through
		// their parent while their own activeSelf stays true.
		Hidden (menu.drivingstyle);
		menu.Exitdailogue = Obj ("Exitdailogue", 0, -140, 5);
		Box ("ExitYes", -100, -140, 5, 100, 60, menu.Exitdailogue);
		Box ("ExitNo", 100, -140, 5, 100, 60, menu.Exitdailogue);
		Hidden (menu.Exitdailogue);
		menu.MusicButton = Box ("MusicButton", -300, -200, 10, 80, 40);
		menu.MusicButton.AddComponent<SpriteRenderer> ().sprite = menu.OffImage;
		Box ("LeaderBoard", -100, -200, 10, 80, 40);
		Box ("TopappsButton", 100, -200, 10, 80, 40);
		Box ("FeedbackButton", 300, -200, 10, 80, 40);
		GameObject text = Obj ("MainmenuFadeText", 0, 220, 10);
		text.AddComponent<SpriteRenderer> ();
		text.AddComponent<MainmenuFadeText> ();
	}

	static void LevelSelection () {
		LevelSelectionScript script = Script<LevelSelectionScript> ("LevelSelection");
		script.touch = Clip ("touch");
		script.Screen1 = Obj ("Screen1", 0, 0, 0);
		script.Screen2 = Obj ("Screen2", 0, 0, 0);
		script.Levels = new Transform [20];
		script.locks = new Transform [20];
		for (int i = 0; i < 20; i++) {
			GameObject screen = i < 10 ? script.Screen1 : script.Screen2;
			// The levels form five columns 120 apart, from x -240 to 240, in two rows at y 150 and
			// 30 on each screen: Level7 (i 6) is on Screen1 at x -120, y 30.
			float x = -240 + 120 * (i % 5), y = i % 10 < 5 ? 150 : 30;
			script.Levels [i] = Box ("Level" + (i + 1), x, y, 10, 100, 80, screen).transform;
			// Each lock is an inactive object at its level's x and y, one unit nearer at z 9, with
			// no collider, so it never takes a tap.
			script.locks [i] = Hidden (Obj ("Lock" + (i + 1), x, y, 9, screen)).transform;
		}
		// Screen2 and the Left arrow start hidden, so only Screen1's Levels 1 to 10 and the Right
		// arrow are active at first.
		Hidden (script.Screen2);
		script.Left = Hidden (Box ("Left", -350, -150, 10, 60, 60));
		script.Right = Box ("Right", 350, -150, 10, 60, 60);
		script.BackButton = Box ("BackButton", -350, 210, 10, 80, 50);
		script.LevelLockedMessage = Obj ("LevelLockedMessage", 0, -150, 5);
		Box ("LockedClose", 0, -150, 5, 100, 50, script.LevelLockedMessage);
		Hidden (script.LevelLockedMessage);
		script.loading = Hidden (Obj ("loading", 0, 0, 0));
	}

	static void ModeSelection () {
		LevelSelectionSceneScript script = Script<LevelSelectionSceneScript> ("ModeSelection");
		script.sound_touch = Clip ("touch");
		script.FivePassenger = Box ("FivePassenger", -200, 100, 10, 150, 80);
		script.tenpassenger = Box ("tenpassenger", 0, 100, 10, 150, 80);
		script.MaxEarnig = Box ("MaxEarnig", 200, 100, 10, 150, 80);
		script.backButton = Box ("backButton", -350, 210, 10, 80, 50);
		script.loading = Hidden (Obj ("loading", 0, 0, 0));
		script.LevelLockedMessage = Obj ("LevelLockedMessage", 0, -150, 5);
		script.OkButton = Box ("OkButton", 0, -150, 5, 100, 50, script.LevelLockedMessage);
		Hidden (script.LevelLockedMessage);
	}

	static void Level () {
		// The main camera also carries the traffic state; hcamera is a second, untagged camera.
		Camera ().AddComponent<Taffic> ();
		Obj ("hcamera", 0, 0, 0).AddComponent<Camera> ();
		GamePlayScript play = Obj ("GamePlay", 0, 0, 0).AddComponent<GamePlayScript> ();
		play.pausedalog = Obj ("pausedalog", 0, 50, 5);
		play.resume = Box ("resume", -150, 50, 5, 100, 60, play.pausedalog);
		play.mainmenu = Box ("mainmenu", 0, 50, 5, 100, 60, play.pausedalog);
		play.restart = Box ("restart", 150, 50, 5, 100, 60, play.pausedalog);
		foreach (GameObject button in new[] { play.resume, play.mainmenu, play.restart })
			button.AddComponent<Dailogesbutton> ();
		Hidden (play.pausedalog);
		play.loading = Hidden (Obj ("loading", 100, 0, 0));
		play.Licence = Obj ("Licence", 0, -150, 5);
		play.Ok = Box ("Ok", 0, -150, 5, 100, 50, play.Licence);
		Hidden (play.Licence);
		foreach (string name in new[] { "taxi1", "taxi2" }) {
			// Both cars stand at x 1000, away from the other boxes, and have no collider, so they
			// never meet a ray or a trigger.
			GameObject car = Obj (name, 1000, 0, 0);
			car.tag = "Cars";
			car.AddComponent<Rotation> ();
			car.AddComponent<CarController> ();
			AudioSource engine = car.AddComponent<AudioSource> ();
			engine.loop = true;
			// The engine sound is already looping before the first frame, so
			// CarController.stopAllSounds has something to stop.
			engine.Play ();
		}
		// Traffic drives towards something tagged Collider; one tagged destroy and a trigger stand beside it.
		Box ("traffic", 2000, 0, 0, 1, 1).AddComponent<Movement> ();
		// The blocker lies 30 ahead of the traffic box along +z, and is 4 wide and 2 high.
		Box ("blocker", 2000, 0, 30, 4, 2).tag = "Collider";
		Box ("destroyer", 2100, 0, 5, 4, 2).tag = "destroy";
		// Once something is moved over it, for example "move traffic 2200 0 0", the next frame
		// sends OnTriggerEnter to both objects.
		Box ("trigger", 2200, 0, 0, 2, 2).GetComponent<Collider> ().isTrigger = true;
		// A wheel 0.7 above the ground, and the skid marks under it.
		WheelCollider wheel = Obj ("wheel", 3000, 1.2f, 0).AddComponent<WheelCollider> ();
		Box ("ground", 3000, 0.4f, 0, 10, 0.2f);
		GameObject skid = Obj ("skid", 3000, 0, 0);
		Skidmarks marks = skid.AddComponent<Skidmarks> ();
		marks.wheelcollider = wheel;
		marks.brake = Clip ("brake");
		marks.skidobjects = Obj ("skidmarks", 3000, 0, 0, skid);
		GameObject sun = Obj ("light", 0, 100, 0);
		sun.AddComponent<Light> ();
		sun.AddComponent<Lightcontrol> ();
		Obj ("pivot", 0, 0, 0).AddComponent<Pivotrotate> ();
		GameObject money = Obj ("money", 0, 0, 0);
		money.AddComponent<AudioSource> ();
		money.AddComponent<MoneyMove> ().cashsound = Clip ("cash");
		GameObject passenger = Obj ("passenger", 0, 0, 0);
		passenger.AddComponent<SpriteRenderer> ();
		passenger.AddComponent<PassengerAnimatio> ();
		// A ray along +z from the raycaster meets the wall's near face at distance 9.5, since the
		// wall box spans z 9.5 to 10.5.
		Obj ("raycaster", 4000, 0, 0).AddComponent<RayCastMessage> ();
		Box ("wall", 4000, 0, 10, 4, 4);
		GameObject multires = Obj ("multires", 100, 0, 50);
		multires.transform.localScale = new Vector3 (2, 1, 1);
		multires.AddComponent<MultiResGameObject> ();
		GameObject resolution = Obj ("multiresolution", 100, 50, 50);
		resolution.transform.localScale = new Vector3 (2, 1, 1);
		resolution.AddComponent<SpriteRenderer> ();
		resolution.AddComponent<MultiresolutionObject> ();
	}
}
