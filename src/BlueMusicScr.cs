using UnityEngine;

public class BlueMusicScr : MonoBehaviour {

	public AudioSource[] audioList;
	int soundValue = 0;
	public AudioSource kotuSes;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Cal(){
		if (gameObject.audio) {
			
			audioList [soundValue].Play ();
		}
		soundValue++;

		// Plays the 61 clips in order and wraps back to the first after index 60.
		if (soundValue >= 61) {
			soundValue = 0;
		}
	}

	public void kotuSesCal(){
		if (gameObject.audio) {

			kotuSes.Play ();
		}
	}
}
