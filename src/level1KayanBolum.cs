/*
 * After Move, pushes this object right until x reaches 0 within one frame, then shows an
 * interstitial ad once it has loaded; a new ad is requested at start and after each close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class level1KayanBolum : MonoBehaviour {
	/// <summary>
	/// Static, so the flag is shared by all instances and kept across scene loads.
	/// </summary>
	static bool isMover = false;
	private InterstitialAd reklamObjesi;

	void Start () {
		this.reklamObjesi = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
		this.reklamObjesi.AdClosed += YeniReklamAl;
		YeniReklamAl (null, null);
	}

	// Update is called once per frame
	void Update () {
		if(isMover){
			while(transform.position.x < 0){
				// Uses unscaled time, so the step stays non-zero when Time.timeScale is 0.
				transform.position += new Vector3(1*Time.unscaledDeltaTime,0,0);
				isMover = false;
			}
			StartCoroutine(ReklamiGoster());
		}
	}
	
	private IEnumerator ReklamiGoster(){
		// Polls once per frame until the ad is ready.
		while (!reklamObjesi.IsLoaded()) {
			yield return null;
		}
		this.reklamObjesi.Show ();	
	}
	public void Move(){
		isMover = true;
	}
	
	public void YeniReklamAl(object sender,System.EventArgs args)
	{
		AdRequest request = new AdRequest.Builder ().Build ();
		reklamObjesi.LoadAd (request);
	}
}
