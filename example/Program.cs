// The host's part, a console program: it starts in scene 0 and takes one command a line from
// standard input, for the player's taps and for what other scene objects would do (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs before Main, so the first Engine.Load already has the scene names and the builder it calls;
/// without them Load fails on a null BuildScene.
/// </summary>
public static class Program {
	static Program () {
		Engine.SceneNames = Scenes.Names;
		Engine.BuildScene = Scenes.Build;
	}

	public static void Main () {
		Engine.Load (0);
		// Reads until standard input ends; a failing command only prints its message, so the lines
		// after it still run.
		for (string line; (line = Console.ReadLine ()) != null;) {
			try {
				Run (line.Trim ());
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void Run (string line) {
		string[] w = line.Split (' ');
		// This is everything after the command word, so names and texts may hold spaces: "press
		// Main menu" gives "Main menu".
		string rest = line.Substring (w [0].Length).Trim ();
		switch (w [0]) {
		case "scene":
			int level;
			// A number loads that index and anything else is looked up by name: "scene Level3"
			// loads 5, as Level1 to Level20 follow the three menus.
			Engine.Load (int.TryParse (rest, out level) ? level : Array.IndexOf (Scenes.Names, rest));
			break;
		case "frames": Frames (int.Parse (rest)); break;
		// Turns seconds into frames at the fixed 0.02 s step: "wait 1.5" runs 75 frames.
		case "wait": Frames ((int)Math.Round (Number (rest) / Time.deltaTime)); break;
		case "click":
			// Projects the object's centre onto the screen and clicks there for one frame, so a
			// Button's raycast from the main camera can hit its collider.
			Vector3 point = UnityEngine.Camera.main.WorldToScreenPoint (Find (rest).transform.position);
			Engine.Click (point.x, point.y);
			break;
		case "press":
			// Takes the last button with that text drawn in the last frame run; Last throws when
			// there is none, and Main prints the error.
			Rect r = Engine.Drawn.Last (d => d.Kind == "Button" && d.Text == rest).Rect;
			// GUI rects count y down from the top and clicks count up from the bottom: at height
			// 480, a rect at y 280 that is 50 high is clicked at y 175.
			Engine.Click (r.x + r.width / 2, Screen.height - r.y - r.height / 2);
			break;
		case "key": Engine.Key ((KeyCode)Enum.Parse (typeof (KeyCode), rest)); break;
		case "send": Find (w [1]).SendMessage (w [2], w.Length > 3 ? Argument (w [3]) : null); break;
		case "move": Find (w [1]).transform.position = new Vector3 (Number (w [2]), Number (w [3]), Number (w [4])); break;
		case "slip": Find (w [1]).GetComponent<WheelCollider> ().slip = new WheelHit { sidewaysSlip = Number (w [2]), forwardSlip = Number (w [3]) }; break;
		case "screen":
			Screen.width = int.Parse (w [1]);
			Screen.height = int.Parse (w [2]);
			break;
		case "platform": Application.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), rest); break;
		case "show": Show (Find (rest)); break;
		case "gui":
			foreach (Drawing d in Engine.Drawn)
				Console.WriteLine (d.Kind + " \"" + d.Text + "\" " + d.Rect);
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.Store)
				Console.WriteLine (pref.Key + " = " + Convert.ToString (pref.Value, CultureInfo.InvariantCulture));
			break;
		case "": break;
		default: Console.WriteLine ("unknown command: " + line); break;
		}
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	static object Argument (string text) {
		int i;
		float f;
		bool b;
		// The parses are tried in this order, so "3" stays an int, "3.5" becomes a float and
		// "true" a bool; anything else is passed as text.
		return int.TryParse (text, out i) ? i : float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : bool.TryParse (text, out b) ? b : (object)text;
	}

	/// <summary>An object of the scene by name, active or not; an active one first.</summary>
	public static GameObject Find (string name) {
		// OrderBy puts false keys first and keeps scene order among equals, so the first active
		// object with that name wins.
		GameObject found = Engine.objects.Where (o => o.name == name).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ();
		if (found == null) throw new ArgumentException ("no object named " + name);
		return found;
	}

	static void Show (GameObject o) {
		Transform t = o.transform;
		Console.WriteLine (o.name + (o.activeInHierarchy ? " active" : o.activeSelf ? " active, under an inactive parent" : " inactive") + ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.localRotation.eulerAngles);
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
		if (sprite != null) Console.WriteLine ("  sprite " + Name (sprite.sprite) + ", alpha " + sprite.color.a.ToString ("0.###", CultureInfo.InvariantCulture));
		Light light = o.GetComponent<Light> ();
		if (light != null) Console.WriteLine ("  light " + light.intensity.ToString ("0.###", CultureInfo.InvariantCulture));
		foreach (AudioSource a in o.GetComponents<AudioSource> ())
			Console.WriteLine ("  audio " + Name (a.clip) + ", volume " + a.volume + (a.loop ? ", loop" : "") + (a.isPlaying ? ", playing" : ", stopped") + ", last played once " + Name (a.oneShot));
		foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ())
			foreach (FieldInfo f in b.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => f.FieldType.IsValueType))
				Console.WriteLine ("  " + b.GetType ().Name + "." + f.Name + " " + f.GetValue (b));
	}

	static string Name (UnityEngine.Object o) { return o == null ? "none" : o.name; }
}
