using UnityEngine;
using GoogleMobileAds.Api;

public class level1Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Time scale persists across scene loads, so it is reset to 1 here.
	/// </summary>
	public void Menu(){
		Application.LoadLevel (0);
		Time.timeScale=1;
	}
	public void Again(){
		Application.LoadLevel (1);
		Time.timeScale=1;
	}
}
