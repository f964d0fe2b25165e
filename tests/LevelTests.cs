/*
 * Plays level scenes through command strings and checks the game's objects, its PlayerPrefs and
 * the GUI text the engine records as drawn. LevelTests follows one run through its start, the HUD,
 * pausing, restarting, leaving for the menu, completing the level, crashing, running out of time
 * and the passenger timer. RuleTests covers rules that span several runs. Any value asserted
 * without a prior Set was written by the game, since Play clears PlayerPrefs before each test.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	static GameTimer Timer () { return Obj ("GameTimer(Clone)").GetComponent<GameTimer> (); }

	[Fact]
	public void Start_PicksTaxi1_StartsTheTimer_TagsGamePlay () {
		Do ("scene 3", "wait 2");
		Assert.True (Shown ("taxi1"));
		Assert.False (Shown ("taxi2"));
		Assert.True (Obj ("taxi1").GetComponent<CarController> ().isStarted);
		Assert.Equal ("GamePlay", Obj ("GamePlay").tag);
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		Assert.Equal (2, Timer ().GetElapsedTime ());
		Assert.Equal ("1/100", TimerLabel ());
	}

	[Fact]
	public void Hud_DrawsPause_Counters_AndTheLimitByModeAndMaxEarning () {
		Do ("scene 4", "frames 1");
		Assert.True (Drawn ("Pause"));
		Assert.Equal ("0/200", TimerLabel ());
		// The label changes after one frame with no reload, so the HUD reads these keys every
		// frame: 200 by default, 1000 with MaxEarning 2, and 140 once Mode is 1.
		PlayerPrefs.SetInt ("rupees", 70);
		PlayerPrefs.SetInt ("MaxEarning", 2);
		Do ("frames 1");
		Assert.True (Drawn ("70"));
		Assert.Equal ("0/1000", TimerLabel ());
		PlayerPrefs.SetInt ("Mode", 1);
		Do ("frames 1");
		Assert.Equal ("0/140", TimerLabel ());
	}

	[Fact]
	public void Pause_FreezesTheTimerAndCar_ResumeRunsOn_EscapeAlsoPauses () {
		Do ("scene 3", "wait 2", "press Pause", "wait 3");
		Assert.True (Shown ("pausedalog"));
		Assert.True (Obj ("taxi1").GetComponent<CarController> ().isPaused);
		Assert.False (Obj ("taxi1").GetComponent<Rotation> ().stopsteer);
		Assert.Equal (1, Timer ().GetElapsedTime ());
		Do ("click resume", "wait 1");
		Assert.False (Shown ("pausedalog"));
		Assert.False (Obj ("taxi1").GetComponent<Rotation> ().isPaused);
		// The pause came after 2 seconds and one more second ran after resume, so reading 3 shows
		// the 3 paused seconds added nothing.
		Assert.Equal (3, Timer ().GetElapsedTime ());
		Do ("key Escape");
		Assert.True (Shown ("pausedalog"));
	}

	[Fact]
	public void Restart_ReloadsTheLevel () {
		// Checked through the printed output because the level reloaded is the one already loaded,
		// so loadedLevel would read 4 with or without the restart.
		Do ("scene 4", "frames 1", "press Pause");
		Assert.Contains ("scene 4 Level2", Output ("click restart"));
	}

	[Fact]
	public void MainMenu_AsksToExit_YesCountsRateUsAndLoadsTheMenu_NoGoesBack () {
		Do ("scene 3", "frames 1", "press Pause", "click mainmenu", "frames 1");
		Assert.True (Drawn ("Exit to the main menu?"));
		Assert.False (Shown ("pausedalog"));
		Do ("press No");
		Assert.True (Shown ("pausedalog"));
		Do ("click mainmenu", "frames 1", "press Yes");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("rateus"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ad_flag"));
	}

	[Fact]
	public void LevelComplete_StoresTheResult_UnlocksTheNext () {
		string output = Output ("scene 3", "wait 5", "send GamePlay SetGameOverWithCrash 1", "frames 1");
		Assert.Equal ("GameOver", Engine.SceneNames [Application.loadedLevel]);
		Assert.Contains ("Vibrate", output);
		Assert.Equal ("5 sec", PlayerPrefs.GetString ("time"));
		// levels becomes 2 after scene 3. NextLevel holds the index of the scene played: 3 here,
		// and 5 after scene 5 in the crash test.
		Assert.Equal (5, PlayerPrefs.GetInt ("ss"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelcompleteMode"));
		Assert.Equal (3, PlayerPrefs.GetInt ("NextLevel"));
	}

	[Fact]
	public void Crash_AndTimeRunningOut_EndTheRunOnce () {
		Do ("scene 5", "frames 1", "send GamePlay SetGameOverWithCrash 2", "frames 1");
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelcompleteMode"));
		Assert.Equal (5, PlayerPrefs.GetInt ("NextLevel"));
		Assert.Equal ("GameOver", Engine.SceneNames [Application.loadedLevel]);
		// Only this part's output is captured, so the single Vibrate line belongs to the timeout.
		// 99.9 seconds keep scene 3 loaded, and one more second passes the 100-second limit.
		string output = Output ("scene 3", "wait 99.9");
		Assert.Equal (3, Application.loadedLevel);
		output += Output ("wait 1");
		Assert.Equal ("GameOver", Engine.SceneNames [Application.loadedLevel]);
		Assert.Equal ("100 sec", PlayerPrefs.GetString ("time"));
		Assert.Single (output.Split ('\n'), line => line == "Vibrate");
	}

	[Fact]
	public void PassengerTime_Restarts_IncrementAndDecrementResetPastNowOrBelowZero () {
		Do ("scene 3", "wait 10", "send GamePlay RestartPassengerTime", "wait 4");
		// Increment 3 takes 4 to 1 and Decrement 2 takes 1 to 3, so Increment shortens the elapsed
		// time. Increment 5 would give -2 and Decrement 100 would pass the current time; one
		// second after each, the timer reads 1, so both restart from zero.
		Assert.Equal (4, Timer ().GetElapsedTime ());
		Do ("send GameTimer(Clone) Increment 3");
		Assert.Equal (1, Timer ().GetElapsedTime ());
		Do ("send GameTimer(Clone) Decrement 2");
		Assert.Equal (3, Timer ().GetElapsedTime ());
		Do ("send GameTimer(Clone) Increment 5", "wait 1");
		Assert.Equal (1, Timer ().GetElapsedTime ());
		Do ("send GameTimer(Clone) Decrement 100", "wait 1");
		Assert.Equal (1, Timer ().GetElapsedTime ());
	}
}

public class RuleTests : Play {
	[Fact]
	public void UnlockCount_IsNeverLowered () {
		PlayerPrefs.SetInt ("levels", 5);
		// A preset count of 5 survives completing scene 3, which alone gives 2. Scene 8 gives 7,
		// which is above 5, so it is stored.
		Do ("scene 3", "frames 1", "send GamePlay SetGameOverWithCrash 1", "frames 1");
		Assert.Equal (5, PlayerPrefs.GetInt ("levels"));
		Do ("scene 8", "frames 1", "send GamePlay SetGameOverWithCrash 1", "frames 1");
		Assert.Equal (7, PlayerPrefs.GetInt ("levels"));
	}

	[Fact]
	public void RateUs_CountsExitsToTwo_ThenSureStopsItAtMinusOne () {
		string[] exit = { "scene 3", "frames 1", "press Pause", "click mainmenu", "frames 1", "press Yes", "frames 1" };
		Do (exit);
		Assert.False (Drawn ("Sure"));
		Do (exit);
		// The second exit brings the count to 2, and the menu answers with the prompt. After Sure
		// the count stays at -1 through another exit.
		Assert.True (Drawn ("Sure"));
		Do ("press Sure");
		Do (exit);
		Assert.Equal (-1, PlayerPrefs.GetInt ("rateus"));
		Assert.False (Drawn ("Sure"));
	}
}
