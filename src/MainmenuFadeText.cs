using UnityEngine;

public class MainmenuFadeText : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so a new looping fade to half alpha starts each frame.
        iTween.FadeTo(gameObject, iTween.Hash("alpha", .5f, "looptype", iTween.LoopType.loop, "time", 1f));
	}
}
