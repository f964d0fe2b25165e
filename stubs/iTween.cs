// iTween, outside code: a small working replacement with the calls the game makes. Each call adds a
// tween to its object (one of each kind, a new call restarts it from where the object is) that moves
// the sprite's alpha (FadeTo) or the local rotation (RotateTo) over "time" seconds, once, in a loop
// or ping-pong, on the easeInOutBounce curve or linear when no ease is given.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeInOutBounce }

	bool fade;
	Vector3 from, to;
	float duration, elapsed;
	LoopType loop;
	EaseType ease;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		Add (target, true, new Vector3 (target.GetComponent<SpriteRenderer> ().color.a, 0, 0), new Vector3 (Convert.ToSingle (args ["alpha"]), 0, 0), args);
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Add (target, false, target.transform.localRotation.eulerAngles, (Vector3)args ["rotation"], args);
	}

	static void Add (GameObject target, bool fade, Vector3 from, Vector3 to, Hashtable args) {
		iTween tween = Array.Find (target.GetComponents<iTween> (), t => t.fade == fade) ?? target.AddComponent<iTween> ();
		tween.fade = fade;
		tween.from = from;
		tween.to = to;
		tween.elapsed = 0;
		tween.duration = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1;
		tween.loop = args.ContainsKey ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
		tween.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = elapsed / duration;
		t = loop == LoopType.loop ? t % 1 : loop == LoopType.pingPong ? 1 - Math.Abs (t % 2 - 1) : Math.Min (t, 1);
		if (ease == EaseType.easeInOutBounce)
			t = t < 0.5f ? (1 - Bounce (1 - 2 * t)) / 2 : (1 + Bounce (2 * t - 1)) / 2;
		Vector3 v = from + (to - from) * t;
		if (fade) {
			SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, v.x);
		} else {
			transform.localRotation = Quaternion.Euler (v.x, v.y, v.z);
		}
	}

	// The ease-out bounce: four parabolas, each lower than the one before.
	static float Bounce (float t) {
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
