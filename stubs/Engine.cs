// A stand-in for the Unity engine (Unity 4 API): the frame loop, scenes, input and the static
// services. Engine is the host's side: example/ gives it the scenes and plays the player's taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal record Drawing (string Kind, string Text, Rect Rect);

	internal static class Engine {
		public static Action<int> BuildScene;
		public static string[] SceneNames = new string[0];
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<GameObject> destroyed = new List<GameObject> ();
		public static List<Drawing> Drawn = new List<Drawing> ();
		public static int pendingLevel = -1;
		/// <summary>True while a component's constructor runs; the engine loads no assets there.</summary>
		internal static bool constructing;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static IEnumerable<GameObject> Active () { return objects.Where (o => o.activeInHierarchy); }
		public static IEnumerable<T> Active<T> () where T : Component { return Active ().SelectMany (o => o.GetComponents<T> ()); }

		/// <summary>Drops the scene's objects and has the host build scene <paramref name="level"/>.</summary>
		public static void Load (int level) {
			pendingLevel = -1;
			objects.Clear ();
			started.Clear ();
			touching.Clear ();
			Drawn = new List<Drawing> ();
			Application.loadedLevel = level;
			Time.levelStart = Time.frames;
			Console.WriteLine ("scene " + level + " " + SceneNames [level]);
			BuildScene (level);
		}

		public static void Click (float x, float y) {
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.clicked = true;
			Frame ();
		}

		public static void Key (KeyCode key) {
			Input.key = key;
			Frame ();
		}

		/// <summary>Start once, then Update, then OnGUI for active behaviours; triggers; then what the frame left to do.</summary>
		public static void Frame () {
			Drawn = new List<Drawing> ();
			Each ("Start");
			Each ("Update");
			Each ("OnGUI");
			Triggers ();
			foreach (GameObject gone in destroyed) {
				gone.transform.parent = null;
				objects.RemoveAll (o => Under (o.transform, gone.transform));
			}
			destroyed.Clear ();
			Input.clicked = false;
			Input.key = KeyCode.None;
			Time.frames++;
			if (pendingLevel >= 0)
				Load (pendingLevel);
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().ToList ()) {
				if (!b.gameObject.activeInHierarchy) continue;
				if (started.Add (b)) Call (b, "Start", null);
				if (method == "OnGUI") GUI.enabled = true;
				if (method != "Start") Call (b, method, null);
			}
		}

		static bool Under (Transform t, Transform root) {
			for (; t != null; t = t.parent)
				if (t == root) return true;
			return false;
		}

		static void Triggers () {
			List<Collider> colliders = Active<Collider> ().ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					// Colliders are tested as boxes, and only OnTriggerEnter is sent, on the first
					// frame of overlap; Unity also sends OnTriggerStay and OnTriggerExit, and
					// needs a Rigidbody on one of the pair.
					if ((a.isTrigger || b.isTrigger) && Physics.Overlap (a, b) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						Send (a.gameObject, "OnTriggerEnter", b);
						Send (b.gameObject, "OnTriggerEnter", a);
					}
				}
			touching = now;
		}

		public static bool Send (GameObject target, string method, object value) {
			bool found = false;
			foreach (Component c in target.components.ToList ())
				found |= Call (c, method, value);
			return found;
		}

		internal static bool Call (Component target, string method, object value) {
			Type type = target.GetType ();
			MethodInfo m;
			if (!methods.TryGetValue ((type, method), out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == method);
				methods [(type, method)] = m;
			}
			if (m == null) return false;
			m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
			return true;
		}
	}

	/// <summary>A fixed step a frame.</summary>
	public static class Time {
		internal static int frames, levelStart;
		/// <summary>
		/// The step is fixed at 0.02 s, so 50 frames make a second whatever the real time; Unity's
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return frames * deltaTime; } }
		public static float timeSinceLevelLoad { get { return (frames - levelStart) * deltaTime; } }
	}

	public static class Application {
		public static RuntimePlatform platform { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		public static void LoadLevel (string name) { LoadLevel (Array.IndexOf (Engine.SceneNames, name)); }
		/// <summary>
		/// Neither call opens a browser or quits as Unity's do; both only print, and the run goes
		/// on.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
		public static void Quit () { Console.WriteLine ("Quit"); }
	}

	public static class Screen {
		/// <summary>
		/// The size starts at 800x480 and changes only through the host; Unity reports the real
		/// window or screen size.
		/// </summary>
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static ScreenOrientation orientation;
	}

	/// <summary>A click or a key lasts the one frame the host runs it in.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool clicked;
		internal static KeyCode key;
		public static bool GetMouseButtonDown (int button) { return button == 0 && clicked; }
		public static bool GetKeyDown (KeyCode k) { return key == k; }
		public static int touchCount { get { return clicked ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and every touch is a Began touch; Unity throws for an index past
		/// touchCount.
		/// </summary>
		public static Touch GetTouch (int index) { return new Touch { phase = TouchPhase.Began }; }
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest active box along the ray within the distance; a box the ray starts in is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit ();
			direction = direction * (1 / (float)Math.Sqrt (Vector3.Dot (direction, direction)));
			foreach (Collider c in Engine.Active<Collider> ()) {
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					// Each collider is taken as an unrotated box of its localScale around its
					// position, whatever its shape; Unity uses the collider's own shape and
					// rotation.
					float half = Math.Abs (c.transform.localScale [i]) / 2, low = c.transform.position [i] - half - origin [i], high = low + 2 * half;
					if (direction [i] == 0) {
						if (low > 0 || high < 0) near = float.PositiveInfinity;
						continue;
					}
					near = Math.Max (near, Math.Min (low / direction [i], high / direction [i]));
					far = Math.Min (far, Math.Max (low / direction [i], high / direction [i]));
				}
				if (near > 0 && near <= far && near <= distance) {
					distance = near;
					hitInfo = new RaycastHit { collider = c, point = origin + direction * near, distance = near };
				}
			}
			return hitInfo.collider != null;
		}

		internal static bool Overlap (Collider a, Collider b) {
			for (int i = 0; i < 3; i++)
				if (Math.Abs (a.transform.position [i] - b.transform.position [i]) >= (Math.Abs (a.transform.localScale [i]) + Math.Abs (b.transform.localScale [i])) / 2)
					return false;
			return true;
		}
	}

	/// <summary>Kept in a file in the working directory, written on Save and read on first use.</summary>
	public static class PlayerPrefs {
		/// <summary>
		/// Prefs are kept in a text file with one tab-separated key, type and value per line; Unity
		/// keeps them in a per-platform store such as the registry.
		/// </summary>
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> store;

		internal static Dictionary<string, object> Store {
			get {
				if (store == null) {
					store = new Dictionary<string, object> ();
					if (File.Exists (FileName))
						foreach (string[] p in File.ReadAllLines (FileName).Select (l => l.Split ('\t', 3)))
							store [p [0]] = p [1] == "int" ? int.Parse (p [2]) : p [1] == "float" ? float.Parse (p [2], CultureInfo.InvariantCulture) : (object)p [2];
				}
				return store;
			}
		}

		static T Get<T> (string key, T defaultValue) {
			object value;
			return Store.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}
		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { Store [key] = value; }
		public static void SetFloat (string key, float value) { Store [key] = value; }
		public static void SetString (string key, string value) { Store [key] = value; }
		public static void Save () {
			File.WriteAllLines (FileName, Store.Select (p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>Loads from the Resources folder beside the game's assembly; missing gives null.</summary>
	public static class Resources {
		public static Object Load (string path, Type systemTypeInstance) {
			if (Engine.constructing) throw new InvalidOperationException ("Resources.Load may not run in a MonoBehaviour constructor; call it in Awake or Start");
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			if (file == null) return null;
			// Only the asset's name, and for a texture its size, are filled in; Unity loads the
			// asset's contents.
			Object asset = (Object)Activator.CreateInstance (systemTypeInstance);
			asset.name = Path.GetFileNameWithoutExtension (file);
			Texture2D texture = asset as Texture2D;
			if (texture != null) {
				// A PNG gives its width and height, big-endian, at bytes 16 and 20.
				byte[] png = File.ReadAllBytes (file);
				texture.width = png [16] << 24 | png [17] << 16 | png [18] << 8 | png [19];
				texture.height = png [20] << 24 | png [21] << 16 | png [22] << 8 | png [23];
			}
			return asset;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public static class Handheld {
		public static void Vibrate () { Console.WriteLine ("Vibrate"); }
	}

	/// <summary>Each call is recorded for the frame; a button is true when the frame's click falls in it.</summary>
	public static class GUI {
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;
		public static void Label (Rect position, string text) { Engine.Drawn.Add (new Drawing ("Label", text, position)); }
		public static void Box (Rect position, string text) { Engine.Drawn.Add (new Drawing ("Box", text, position)); }
		public static void DrawTexture (Rect position, Texture2D image) { Engine.Drawn.Add (new Drawing ("Texture", image == null ? "" : image.name, position)); }
		/// <summary>
		/// Returns true on the click's own frame; Unity's GUI.Button returns true when the mouse is
		/// released over it.
		/// </summary>
		public static bool Button (Rect position, string text) {
			Engine.Drawn.Add (new Drawing ("Button", text, position));
			// GUI y runs down from the top of the screen.
			return enabled && Input.clicked && position.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle (), button = new GUIStyle ();
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState ();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	/// <summary>The Android Java bridge: there is no Java VM here, so a call only prints what it asks.</summary>
	public class AndroidJavaObject {
		public void Call (string methodName, params object[] args) { Console.WriteLine ("Java " + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) { }
		public T CallStatic<T> (string methodName, params object[] args) {
			Console.WriteLine ("Java " + methodName);
			return default (T);
		}
	}
}
