/*
 * Slides the game-over canvas into view and shows an interstitial ad. Start loads one ad and
 * requests a new one after every close. Move raises a static flag, and the next Update moves the
 * object right until x reaches 0, then starts the coroutine that shows the ad once it has loaded.
 */
using UnityEngine;
using System.Collections;

public class Mover : MonoBehaviour {

	private GoogleMobileAds.Api.InterstitialAd reklamObjesi;
	static bool isMoverUser;
	public Canvas myCanvas;
	static bool isMover = false;
	// Use this for initialization
	void Start () {


		reklamObjesi = new GoogleMobileAds.Api.InterstitialAd ("ca-app-pub-0000000000000000/0000000000");
		reklamObjesi.AdClosed += new System.EventHandler<System.EventArgs> (YeniReklamAl);
		YeniReklamAl (null,null);    
	}
	
	// Update is called once per frame
	void Update () {
		if (isMover == true) {
			// Steps use unscaled time because the game freezes timeScale before Move is called;
			// the loop finishes within one frame.
			while (transform.position.x < 0) {
				transform.position = transform.position + new Vector3 (1f * Time.unscaledDeltaTime,0,0);
				isMover = false;
			}
			StartCoroutine (ReklamiGoster ());





		} 
	}
	private IEnumerator ReklamiGoster (){
		while (!reklamObjesi.IsLoaded()){
		
			yield return null;
		}
		reklamObjesi.Show ();
		}


	public void Move(){
		isMover = true;
	}
	public void YeniReklamAl(object sender, System.EventArgs args){
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		reklamObjesi.LoadAd (request);
	}
}
