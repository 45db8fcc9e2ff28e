using UnityEngine;
using GoogleMobileAds.Api;

public class bannerReklam : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Time scale persists across scene loads, so reset it before returning to scene 0.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 1;
			KayanBolum KayanBolumObje = new KayanBolum();
			KayanBolumObje.Temizle();
			MuzikCalma muzikCalmaScriptiCagir = new MuzikCalma ();
			muzikCalmaScriptiCagir.setGameStart ();
			Application.LoadLevel(0);
		}
	}
}
