/*
 * Drives the three menu scenes by clicking named objects and pressing GUI buttons. It then checks
 * which scene index is loaded, which objects are shown, what PlayerPrefs hold and what is printed.
 * The loads seen here give the map: the main menu is 0, level selection 1, mode selection 2, and
 * the levels 3 to 5 depending on the mode chosen.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play {
	[Fact]
	public void Start_LoopsMusic_WritesAds_PulsesPlay_AndAsksForAdsOnAndroid () {
		// Set before the scene starts so that its start-up sees Android. Play's constructor puts
		// LinuxPlayer back for every other test.
		Do ("platform Android");
		string output = Output ("scene 0", "frames 25");
		AudioSource music = Obj ("MainMenu").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying && music.loop);
		Assert.Equal ("Menubackground", music.clip.name);
		Assert.Equal (1, PlayerPrefs.GetInt ("ads"));
		// Sprite alpha starts at 1, so a value in this range shows the pulse has already lowered
		// it.
		Assert.InRange (Obj ("PlayButton").GetComponent<SpriteRenderer> ().color.a, 0.5f, 0.9f);
		Assert.Contains ("AdmobAd ShowBannerAd", output);
		Assert.Contains ("AdmobAd ShowInterstitialAd", output);
		Assert.Contains ("GoogleAnalytics LogEvent", output);
		Assert.False (Drawn ("Sure"));
	}

	[Fact]
	public void PlayButton_LoadsModeSelection () {
		Do ("scene 0", "click PlayButton");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void MoreButton_OpensTheStorePage () {
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Output ("scene 0", "click MoreButton"));
	}

	[Fact]
	public void Settings_StoresTheDrivingStyleAndCloses () {
		Do ("scene 0", "click settings");
		Assert.True (Shown ("drivingstyle"));
		// tilt stores 1 and steering stores 0, and either choice closes the panel.
		Do ("click tilt");
		Assert.False (Shown ("drivingstyle"));
		Assert.Equal (1, PlayerPrefs.GetInt ("steering"));
		Do ("click settings", "click steering");
		Assert.False (Shown ("drivingstyle"));
		Assert.Equal (0, PlayerPrefs.GetInt ("steering"));
	}

	[Fact]
	public void MusicButton_MutesAndUnmutes () {
		Do ("scene 0", "click MusicButton");
		Assert.Equal (0, Obj ("MainMenu").GetComponent<AudioSource> ().volume);
		Assert.Equal ("OnImage", Obj ("MusicButton").GetComponent<SpriteRenderer> ().sprite.name);
		Do ("click MusicButton");
		Assert.Equal (1, Obj ("MainMenu").GetComponent<AudioSource> ().volume);
		Assert.Equal ("OffImage", Obj ("MusicButton").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void Escape_OpensTheExitPrompt_FirstChildQuits_SecondCloses () {
		Do ("scene 0", "key Escape");
		Assert.True (Shown ("Exitdailogue"));
		Do ("click ExitNo");
		Assert.False (Shown ("Exitdailogue"));
		Assert.Contains ("Quit", Output ("key Escape", "click ExitYes"));
	}

	[Fact]
	public void RateUs_ShowsWhenCountIsTwo_SureStoresMinusOne_LaterHides () {
		PlayerPrefs.SetInt ("rateus", 2);
		Do ("scene 0", "frames 1");
		// Showing the prompt at a count of 2 resets the count to 0. Later keeps it at 0, while
		// Sure stores -1.
		Assert.True (Drawn ("Sure"));
		Assert.Equal (0, PlayerPrefs.GetInt ("rateus"));
		Do ("press Later", "frames 1");
		Assert.False (Drawn ("Sure"));
		Assert.Equal (0, PlayerPrefs.GetInt ("rateus"));
		PlayerPrefs.SetInt ("rateus", 2);
		Do ("scene 0", "frames 1", "press Sure", "frames 1");
		Assert.False (Drawn ("Sure"));
		Assert.Equal (-1, PlayerPrefs.GetInt ("rateus"));
	}

	[Fact]
	public void F1_RotatesPlayToZTenAndBack () {
		// 100 frames reach the tween's far end at z 10, and 100 more bring it back to 0; each end
		// is checked within 0.1.
		Do ("scene 0", "frames 1", "send MainMenu f1", "frames 100");
		Assert.InRange (Obj ("PlayButton").transform.localRotation.eulerAngles.z, 9.9f, 10.1f);
		Do ("frames 100");
		Assert.InRange (Obj ("PlayButton").transform.localRotation.eulerAngles.z, -0.1f, 0.1f);
	}
}

public class LevelSelectionTests : Play {
	[Fact]
	public void UnlockedLevel_LoadsIt_LockedLevel_ShowsTheMessage () {
		// Level2 is locked because the unlock count is 1 from empty PlayerPrefs. Level1 loads
		// scene 3.
		Do ("scene 1", "click Level2");
		Assert.True (Shown ("LevelLockedMessage"));
		Do ("click LockedClose");
		Assert.False (Shown ("LevelLockedMessage"));
		Do ("click Level1");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		// A default of -1 makes the check fail when the key was never written, since a missing key
		// would otherwise also read 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("Mode", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("MaxEarning", -1));
	}

	[Fact]
	public void Locks_FromTheUnlockCountOnward_AreShown () {
		Do ("scene 1", "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		// With levels at 1, Lock1 is hidden while Lock2 and Lock20 show.
		Assert.False (Obj ("Lock1").activeSelf);
		Assert.True (Obj ("Lock2").activeSelf);
		Assert.True (Obj ("Lock20").activeSelf);
	}

	[Fact]
	public void LeftRight_SwitchScreens_Back_LoadsTheMenu () {
		Do ("scene 1", "click Right");
		Assert.True (Shown ("Screen2") && !Shown ("Screen1") && Shown ("Left"));
		Do ("click Left");
		Assert.True (Shown ("Screen1") && !Shown ("Screen2") && Shown ("Right"));
		Do ("click BackButton");
		Assert.Equal (0, Application.loadedLevel);
	}
}

public class ModeSelectionTests : Play {
	[Fact]
	public void FivePassengers_LoadsSceneThree () {
		Do ("scene 2", "click FivePassenger");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("Mode", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("MaxEarning", -1));
	}

	[Fact]
	public void TenPassengers_LockedUntilUnlockedCarsIsOne () {
		Do ("scene 2", "click tenpassenger", "frames 1");
		Assert.True (Drawn ("OK"));
		// While the message is up, clicking FivePassenger loads nothing, so the dialog blocks the
		// scene's buttons.
		Do ("click FivePassenger");
		Assert.Equal (2, Application.loadedLevel);
		Do ("press OK", "frames 1");
		Assert.False (Drawn ("OK"));
		Assert.Equal ("touch", Obj ("ModeSelection").GetComponent<AudioSource> ().oneShot.name);
		// With UnlockedCars at 1, the mode opens scene 4 and stores MaxEarning 2.
		PlayerPrefs.SetInt ("UnlockedCars", 1);
		Do ("click tenpassenger");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (2, PlayerPrefs.GetInt ("MaxEarning"));
	}

	[Fact]
	public void MaxEarning_LockedUntilUnlockIsYes () {
		Do ("scene 2", "click MaxEarnig");
		Assert.True (Shown ("LevelLockedMessage"));
		Do ("click OkButton");
		Assert.False (Shown ("LevelLockedMessage"));
		Assert.Equal (2, Application.loadedLevel);
		// The check is on the string "yes"; once it passes, the mode opens scene 5 with MaxEarning
		// 1.
		PlayerPrefs.SetString ("Unlock", "yes");
		Do ("click MaxEarnig");
		Assert.Equal (5, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("MaxEarning"));
	}

	[Fact]
	public void Back_LoadsLevelSelection () {
		Do ("scene 2", "click backButton");
		Assert.Equal (1, Application.loadedLevel);
	}
}
