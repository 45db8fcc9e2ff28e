using UnityEngine;
using GoogleMobileAds.Api;

public class gameOverMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Both buttons delegate to a freshly created KayanBolum instance.
	/// </summary>
	public void Menu(){
		KayanBolum KayanBolumObje = new KayanBolum();
		KayanBolumObje.Menu ();
	}
	public void Again(){
		KayanBolum KayanBolumObje = new KayanBolum();
		KayanBolumObje.Again ();
	}
}
