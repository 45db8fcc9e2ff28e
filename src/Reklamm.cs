/*
 * Shows one interstitial ad when its scene starts. Start requests an ad and requests another on
 * every close, and the coroutine checks each frame until the ad has loaded, then shows it once.
 */
using UnityEngine;
using System.Collections;

public class Reklamm : MonoBehaviour {

	private GoogleMobileAds.Api.InterstitialAd reklamObjesi;
	// Use this for initialization
	void Start () {

		reklamObjesi = new GoogleMobileAds.Api.InterstitialAd ("ca-app-pub-0000000000000000/1111111111");
		reklamObjesi.AdClosed += new System.EventHandler<System.EventArgs> (YeniReklamAl);
		YeniReklamAl (null,null);    
		StartCoroutine (ReklamiGoster ());
		}


	private IEnumerator ReklamiGoster (){
		while (!reklamObjesi.IsLoaded()){
		
			yield return null;
		}
		reklamObjesi.Show ();
		}
	public void YeniReklamAl(object sender, System.EventArgs args){
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		reklamObjesi.LoadAd (request);
	}
}
