// GoogleAnalytics, outside code: a stand-in for the analytics service. It prints what it is asked.
using System;

public class GoogleAnalytics {
	public static GoogleAnalytics instance = new GoogleAnalytics ();
	public void LogEvent (string category, string action) { Console.WriteLine ("GoogleAnalytics LogEvent " + category + " " + action); }
}
