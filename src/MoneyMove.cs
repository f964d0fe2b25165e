using UnityEngine;

public class MoneyMove : MonoBehaviour {
	public AudioClip cashsound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Hides this object. Soundplay plays the cash clip once.
	/// </summary>
	public void Remove(){
				transform.gameObject.SetActive (false);
		}

	public void Soundplay(){
				audio.PlayOneShot (cashsound);
		}
}
