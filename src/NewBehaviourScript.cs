/*
 * Runs one box of a tap game. Every 1.5 seconds Spawn may show a point, Point later turns an
 * untapped point into a knife, and Knife clears it after 1.5 seconds. Tapping a point scores and
 * plays a note. Tapping a knife plays another sound, and two knife taps with no point tap between
 * them end the game. The score and knife count are static, so every box adds to the same totals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour {
	public Texture point;
	public Texture knife;
	public Texture emptyBox;
	public Text scoreText;
	public Text lastScore;
	public Text bestScore;
	int rand;
	int hScore;
	float appearTime;
	bool isBlue = true;
	bool isKnife = false;
	bool stillKnife = false;
	bool isPoint = false;
	bool stillPoint = false;
	static int score = 0;
	static int putNumber;

	// Use this for initialization
	void Start () {

		StartCoroutine (Spawn());
		appearTime = 1.3f;

	}


	// Update is called once per frame
	void Update () {
	
		// The coroutines are started here from flags the other coroutines set; a knife clears
		// stillPoint so it can no longer be scored.
		if (isKnife == true) {
		
			stillPoint = false;
			stillKnife = true;
			StartCoroutine (Knife());
			isKnife = false;
	
		}
	
		if (isPoint == true) {
		
			stillPoint = true;
			StartCoroutine (Point ());
			isPoint = false;
		}
		// The checks run in rising order, so the last match wins: score 25 passes 10 and 20 and
		// gives 0.75, so a point lasts between 0.75 and 1.5 seconds.
		if (score > 10) {
			appearTime = 1f;

		} 
		if (score > 20) {
			appearTime = 0.75f;

		} 
		if (score > 27) {
			appearTime = 0.5f;

		} 
		if (score > 35) {
			appearTime = 0.22f;

		} 
	}

	void OnMouseDown(){
		if (stillPoint == true) {
			GameObject PianoTokat = GameObject.Find ("BlueMusic");
			BlueMusicScr pianoscri = PianoTokat.GetComponent<BlueMusicScr> ();
			pianoscri.Cal ();
		
			score++;
			scoreText.text = "Score: " + score;
			putNumber = 0;
			gameObject.renderer.material.mainTexture = emptyBox;
			stillPoint = false;
		
		} else if (stillKnife == true) {
			GameObject PianoTokatKotu = GameObject.Find ("RedMusic");
			RedMusicScr pianoscriKotu = PianoTokatKotu.GetComponent<RedMusicScr> ();
			pianoscriKotu.Cal ();
			putNumber++;

			if (putNumber == 2) {
				hScore = PlayerPrefs.GetInt("HighScore");
				if(score > hScore){
					PlayerPrefs.SetInt("HighScore",score);
					PlayerPrefs.Save();
				}
				gameOver ();
			}
		
		}
	
	}
	IEnumerator Spawn(){
	
		while (true) {
			yield return new WaitForSeconds(1.5F);
			// Range(1, 6) yields 1 to 5, so a point shows on about one tick in five.
			rand = Random.Range (1, 6);
		
			if (rand == 2) {
				gameObject.renderer.material.mainTexture = point;
				isPoint = true;
			
			}
		
		}
	
	
	}

	IEnumerator Knife(){
		
		
		yield return new WaitForSeconds(1.5F); 
		// A point that spawned over the knife meanwhile stays.
		if (gameObject.renderer.material.mainTexture == knife) {
			gameObject.renderer.material.mainTexture = emptyBox;
		}
		stillKnife = false;
		
	}

	IEnumerator Point(){
		
		yield return new WaitForSeconds (Random.Range(appearTime,1.5f));
		
		if (gameObject.renderer.material.mainTexture == point) {
			gameObject.renderer.material.mainTexture = knife;
			isKnife = true;
		}
	}
	public void gameOver(){
		Time.timeScale = 0;
		level1KayanBolum reklam = new level1KayanBolum ();
		reklam.Move ();
		lastScore.text = "" + score;
		bestScore.text = "Best " + PlayerPrefs.GetInt ("HighScore");
		// score and putNumber are static, so they are cleared here for the next round to start at zero.
		score = 0;
		putNumber = 0;
	}
}
