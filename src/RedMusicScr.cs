using UnityEngine;

public class RedMusicScr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Cal(){
		if (gameObject.audio) {
			// Unmuted before each play, so the knife sound plays even if the source was muted.
			gameObject.audio.mute = false;
			gameObject.audio.Play ();
		}
	}
}
