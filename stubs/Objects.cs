// A stand-in for the Unity engine (Unity 4 API): game objects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Unlike Unity, which also clones a component passed here and returns the matching
		/// component of the copy, this stub casts to GameObject and throws InvalidCastException for
		/// anything else.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		/// <summary>Removes the object, with its children, at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.destroyed.Add ((GameObject)obj); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (o => o.name == name); }
		/// <summary>
		/// A tag that was never defined gives an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Active ().Where (o => o.tag == tag).ToArray (); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		public Component AddComponent (Type componentType) {
			Component c;
			Engine.constructing = true;
			try { c = (Component)Activator.CreateInstance (componentType); } finally { Engine.constructing = false; }
			return Attach (c);
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (string className) {
			return AddComponent (AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null));
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		/// <summary>Calls the method of that name on every component that has one.</summary>
		public void SendMessage (string methodName, object value = null) {
			if (!Engine.Send (this, methodName, value))
				Console.WriteLine ("SendMessage " + methodName + " has no receiver on " + name);
		}

		Component Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy) Engine.Call (c, "Awake", null);
			return c;
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where (c => !(c is Transform)))
				copy.Attach (c.Clone ());
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : Component { return gameObject.GetComponents<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }
		/// <summary>
		/// This is a shallow copy: reference fields of the clone still point at the original's
		/// objects, whereas Unity's Instantiate points references inside the copied hierarchy at
		/// the copies.
		/// </summary>
		internal Component Clone () { return (Component)MemberwiseClone (); }
	}

	public class MonoBehaviour : Component { }

	/// <summary>Position, scale and rotation; a child's world position is its parent's plus its own.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
		public Vector3 position {
			// Parent rotation and scale are ignored here, unlike Unity, which applies them to the
			// local position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 up { get { return localRotation * Vector3.up; } }
		public Transform GetChild (int index) { return children [index]; }
		public Vector3 TransformDirection (Vector3 direction) { return localRotation * direction; }
		public Vector3 TransformPoint (Vector3 point) {
			return position + localRotation * new Vector3 (point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
		}
		public void Translate (float x, float y, float z) { localPosition = localPosition + localRotation * new Vector3 (x, y, z); }
	}

	/// <summary>Looks along its forward axis; one screen pixel is one world unit from the screen centre.</summary>
	public class Camera : Component {
		public static Camera[] allCameras { get { return Engine.Active<Camera> ().ToArray (); } }
		public static Camera main { get { return allCameras.FirstOrDefault (c => c.tag == "MainCamera"); } }

		public Ray ScreenPointToRay (Vector3 position) {
			Quaternion r = transform.localRotation;
			return new Ray (transform.position + r * new Vector3 (position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0), r * Vector3.forward);
		}
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 d = position - transform.position;
			Quaternion r = transform.localRotation;
			return new Vector3 (Vector3.Dot (d, r * new Vector3 (1, 0, 0)) + Screen.width / 2f, Vector3.Dot (d, r * Vector3.up) + Screen.height / 2f, Vector3.Dot (d, r * Vector3.forward));
		}
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Texture2D : Object {
		public int width, height;
	}

	/// <summary>There is no audio device: the source keeps its state, and the last clip played once.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake, isPlaying;
		public AudioRolloffMode rolloffMode;
		internal AudioClip oneShot;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { oneShot = clip; }
	}

	/// <summary>A box on its object's position, sized by its scale.</summary>
	public class Collider : Component {
		public bool isTrigger;
	}

	/// <summary>There are no vehicle physics: the ground hit gives the slip the host set.</summary>
	public class WheelCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.3f;
		internal WheelHit slip;
		public bool GetGroundHit (out WheelHit hit) {
			hit = slip;
			// Always reports contact, whereas Unity returns false when the wheel touches nothing.
			return true;
		}
	}
}
