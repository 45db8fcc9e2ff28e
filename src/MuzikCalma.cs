/*
 * Handles a tap on one tile. A start tile begins the scroll. After the start, a black tile adds a
 * point, plays the next note and turns grey, while a white tile plays the bad sound, turns red,
 * saves the score and ends the game. The score and start flag are static, so every tile shares one
 * count.
 */
using UnityEngine;
using UnityEngine.UI;


public class MuzikCalma : MonoBehaviour {

	public AudioSource[] audioList;
	int soundValue = 0;
	public Texture blackTile;
	public Texture greTile;
	public Texture whiteTile;
	public Texture startTile;
	public Texture redTile;
	static bool isGameOver;
	bool isGirsinMi = false;
	static bool isGameStart = false;
	static int Score;
	public Text text;
	public Canvas myCanvas;
	static Canvas myCanvasUser;
	public GameObject canvasMover;
	static GameObject canvasMoverUser;


	// Use this for initialization
	void Start () {

		canvasMoverUser = canvasMover;
		myCanvasUser = myCanvas;
		canvasMover = GameObject.Find("CanvasMover") ;
		}

	// Update is called once per frame
	void Update () {

	}


	public void OnMouseDown(){

		// A timeScale of 0 means the game has ended, so taps are ignored then.
		if (Time.timeScale == 1) {
		if (gameObject.renderer.material.mainTexture.Equals (blackTile) || gameObject.renderer.material.mainTexture.Equals (startTile)) {
				KayanBolum kayanBolum = new KayanBolum ();


				if (gameObject.renderer.material.mainTexture.Equals (startTile)) {
					kayanBolum.setTrue ();
					isGameStart = true;
					kayanBolum.scoreUp (Score);

				}

				if (isGameStart) {
					Score++;
					GameObject PianoTokat = GameObject.Find ("BlueMusic");
					BlueMusicScr pianoscri = PianoTokat.GetComponent<BlueMusicScr> ();
					pianoscri.Cal ();
				

					// Grey keeps KayanBolum from counting this tile as missed when its row drops.
					gameObject.renderer.material.mainTexture = greTile;



					kayanBolum.scoreUp (Score);

				}

			} else if (gameObject.renderer.material.mainTexture.Equals (whiteTile) && isGameStart ==true) {
				GameObject tokatKotu = GameObject.Find ("BlueMusic");
				BlueMusicScr blueMusicKotu = tokatKotu.GetComponent<BlueMusicScr> ();

				blueMusicKotu.kotuSesCal ();

				gameObject.renderer.material.mainTexture = redTile;
				Time.timeScale = 0;
				KayanBolum kayanScore = new KayanBolum ();
				kayanScore.setScore ();
				kayanScore.Temizle ();
				GameOver ();
			}

		}

	}

	public void setGameStart(){
		isGameStart = true;

		}

	/// <summary>
	/// Freezes time and raises Mover's static flag, which brings in the game-over canvas.
	/// </summary>
	public void GameOver(){

		if (isGameOver == false) {
			Mover reklam = new Mover ();

			reklam.Move ();

			isGameStart = false;
			Time.timeScale = 0;


		}

	}
	public void scoreReset(){
		Score = 0;

	}
		



	

}
