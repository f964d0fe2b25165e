/*
 * Measures seconds since a start mark using Time.timeSinceLevelLoad, subtracting time spent
 * paused. OnGUI shows that count against a limit chosen from the Mode and MaxEarning PlayerPrefs
 * values. Once Toggle reports that timeDelay seconds have passed, OnGUI sends
 * SetGameOverWithCrash(2) to the object tagged GamePlay. SetTimeDuration must be called before
 * this check runs, and StartTime begins the count.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour 
{
	/// <summary>
	/// Holds the last whole-second count, refreshed on every OnGUI call, for other scripts to read.
	/// </summary>
	public static int UniversalTime;
	
	private double start;
	private double startTime;
	private double seconds;
	private bool isStarted;
	
	private double start_paused_seconds;
    private double paused_seconds;
	public bool isPaused;
	
	private float timeDelay;
	private float offsetx;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	
	private Rect timebar_rect;
	
	public  bool isComplete =true;
	public GUISkin TimerShow;
	
	void Awake ()
	{
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock",typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar",typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back",typeof(Texture2D));
		TimerShow = (GUISkin)Resources.Load("GUISkins/Game Play/TimerSkin",typeof(GUISkin)); 
		
		timebar_rect = new Rect(Utils.getX(522),Utils.getY(22),Utils.getX(texture_gameplay_timebar.width),Utils.getX(texture_gameplay_timebar.height));
	}
	
	public void ResetTime()
	{
		
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	
	void OnGUI()
	{
		GUI.depth = 2;
		GUI.skin = TimerShow;
		TimerShow.label.fontSize = (int)Utils.getX(23);
		
		// Show times
		UniversalTime = (int)seconds;
		
		// Show time
		if(isComplete)
		{
		 // Mode 1 shows the count out of 140, and MaxEarning 2 out of 1000; with MaxEarning 0 the
		 // limit comes from GamePlayScript.leveltimes for this scene.
		 if (PlayerPrefs.GetInt("Mode") == 1)
		 {
			 GUI.Label(new Rect(Utils.getX(690),Utils.getY(170),Utils.getX(100),Utils.getY(60)),""+(int)seconds+"/140");
		     GUI.Label(new Rect(Utils.getX(610),Utils.getY(170),Utils.getX(100),Utils.getY(60))," Time");
		 }
		 else
		 {
		 
		
			if (PlayerPrefs.GetInt("MaxEarning")==2)
			 {  
				GUI.Label(new Rect(Utils.getX(690),Utils.getY(170),Utils.getX(110),Utils.getY(60)),""+(int)seconds+"/1000");
				GUI.Label(new Rect(Utils.getX(610),Utils.getY(170),Utils.getX(100),Utils.getY(60))," Time");
			 }
		    
			 if (PlayerPrefs.GetInt("MaxEarning") == 0)
			 {
				GUI.Label(new Rect(Utils.getX(690),Utils.getY(150),Utils.getX(100),Utils.getY(60)),""+(int)seconds+"/"+ GamePlayScript.leveltimes[Application.loadedLevel - 3]);
			 }
		}
		
         }
		
		// OnGUI can run several times per frame, but Toggle moves startTime forward when it fires,
		// so the timeout is sent once per elapsed duration.
		if(Toggle() && !GamePlayScript.isGameOver)
			{isComplete = false;
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);
			}
	}
	
	public void reset()
	{
		ResetTime();
		
		isStarted = false;
		isPaused = false;
		
	    start_paused_seconds = 0;
        paused_seconds = 0;
		
		
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void StartTime()
	{
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	public void Pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void Resume()
	{
		isPaused = false;
		// Adds the length of this pause; paused at 30 s and resumed at 45 s adds 15, so at 50 s
		// the count is 50 - start - 15.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
		// Pixel width of the time bar per second of duration.
		offsetx = texture_gameplay_timebar.width/timeDelay;
	}
	
	/// <summary>
	/// Moving start later shortens the count; if start passes the current time, the timer is reset.
	/// </summary>
	public void Increment(float t)
	{
		start +=t;
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	public void Decrement(float t)
	{
		start -=t;
		if(start <0)
		{
			reset();
		}
	}
	
	public int GetElapsedTime()
	{
		// While paused, returns the count cached at the last unpaused read.
		if(!isPaused)
			{
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
				return (int)seconds;
			}
			else 
			{
				return (int)seconds;
			
			}
	}
	
	public bool Toggle() 
	{
		if(!isPaused)
		{
			seconds =Time.timeSinceLevelLoad - start - paused_seconds;
		
			// With timeDelay 100, this fires once when seconds first reaches 100 and again at
			// about 200, because startTime takes the value it fired at.
			if((seconds - startTime) >= timeDelay)
			{
				
				
				startTime = seconds;
				return true;
			}
			return false;
		}
		else
			return false;
	}
}
