/*
 * Runs the scrolling lane of tile rows. Start builds six rows of four cubes, 2.5 units apart, with
 * one dark tile per row; the first row gets the start tile, the rest black. Once the game is
 * started, the rows are pushed downward by forces. Update watches the lowest row: if it falls
 * below -3 with a black tile still on it, the score is saved and the game ends; below -4.9 it is
 * destroyed and a new row is stacked on top. The row list, start flag and score texts are static,
 * so instances made with new elsewhere reach the same scene state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class KayanBolum : MonoBehaviour {


	/// <summary>
	/// Force for rows spawned later. Update makes it 0.1 more negative every frame, even before the
	/// start, so after 1000 frames it is -400.
	/// </summary>
	private float kaymaSpeed = -300;
	public GameObject kayanTiles;
	List<GameObject> kayanList = new List<GameObject>();
	/// <summary>
	/// Rows from bottom to top, with index 0 the lowest. Update relies on six rows, so that after
	/// removing one, index 4 is the top row.
	/// </summary>
	static List<GameObject> kayanTileParents = new List<GameObject>();
	GameObject TilesKaydir;
	GameObject TilesStart;
	public Texture blackTile;
	public Texture whiteTile;
	public Texture greyTile;
	public Texture startTile;
	int randomDeger = 0;
	int saydir = 0;
	int blackControlValue = 0;
	/// <summary>
	/// Spawn height while Start builds rows; from the end of Start it is reused as the 2.5 spacing
	/// between rows.
	/// </summary>
	float yPosition = 0;
	bool findPianoTile = false;
	static bool isGameStart = false;
	bool isBlackDown = false;
	public AudioSource kotuSes;
	public Text scoreText1;
	static Text scoreTextOrj;
	public Text menuScoreText;
	static Text menuScoreTextUser;
	public Text hScoreText;
	static Text hScoreTextUser;



	void Start () {

		scoreTextOrj = scoreText1;
		menuScoreTextUser = menuScoreText;
		hScoreTextUser = hScoreText;
		while (saydir < 6) {

				
			TilesStart = (GameObject)Instantiate (kayanTiles, new Vector3 (0.05f, yPosition, -0.57f), Quaternion.identity);
				kayanTileParents.Add (TilesStart);

			kayanList.Add (TilesStart.transform.FindChild ("Cube1").gameObject);
			kayanList.Add (TilesStart.transform.FindChild ("Cube2").gameObject);
			kayanList.Add (TilesStart.transform.FindChild ("Cube3").gameObject);
			kayanList.Add (TilesStart.transform.FindChild ("Cube4").gameObject);
		

			// Picks one column with equal odds. Each pass draws from randomDeger to 3, stops on a
			// 3 and otherwise moves one column on. Column 0 wins with 1/4, column 1 with 3/4 x 1/3
			// = 1/4, and so on; at column 3 the draw can only be 3, so the loop always ends.
			int PianoTile = 0;
				while (findPianoTile == false) {
					PianoTile = Random.Range (randomDeger, 4);
					if (PianoTile == 3) {
						if (saydir == 0) {

							kayanList [randomDeger].renderer.material.mainTexture = startTile;
							findPianoTile = true;


						} else {
							kayanList [randomDeger].renderer.material.mainTexture = blackTile;
							findPianoTile = true;
						}
					
					} else {
						randomDeger++;

					}
				
				}
			
				// Reset so the next row's pick starts again at column 0.
				findPianoTile = false;
				randomDeger = 0;
				saydir++;
			
				yPosition += 2.5f;
			kayanList.Clear ();
		
		}

		yPosition = 2.5f;

	}


	void Update () {
		kaymaSpeed+=-0.1f;

		if (isGameStart == true) {
			// Tapped tiles are turned grey by MuzikCalma, so a black cube on a row this low was
			// missed and ends the game.
			if (kayanTileParents [0].transform.rigidbody.position.y < -3f) {
				if (kayanTileParents [0].transform.FindChild ("Cube1").gameObject.renderer.material.mainTexture.Equals (blackTile)) {
					setScore();
					isBlackDown = true;
					Time.timeScale = 0;
				
					MuzikCalma gameOver = new MuzikCalma ();
					// Temizle empties the static row list, so the return below keeps the rest of
					// Update from indexing it.
					Temizle ();
					gameOver.GameOver ();
					return;


				
				}
				if (kayanTileParents [0].transform.FindChild ("Cube2").gameObject.renderer.material.mainTexture.Equals (blackTile)) {
					isBlackDown = true;
					Time.timeScale = 0;
					setScore();
					MuzikCalma gameOver = new MuzikCalma ();
					Temizle ();
					gameOver.GameOver ();
					return;
				}
				if (kayanTileParents [0].transform.FindChild ("Cube3").gameObject.renderer.material.mainTexture.Equals (blackTile)) {
					isBlackDown = true;
					Time.timeScale = 0;
					setScore();

					MuzikCalma gameOver = new MuzikCalma ();
					Temizle ();
					gameOver.GameOver ();
					return;
				}
				if (kayanTileParents [0].transform.FindChild ("Cube4").gameObject.renderer.material.mainTexture.Equals (blackTile)) {
					isBlackDown = true;
					Time.timeScale = 0;
					setScore();


					MuzikCalma gameOver = new MuzikCalma ();
					Temizle ();
					gameOver.GameOver ();
					return;
				}
					
			}
			// The row is past the lane: its cubes and parent are destroyed, and a replacement goes
			// 2.5 above the topmost row, which after the removal is index 4 of the five left.
			if (kayanTileParents [0].transform.position.y < -4.9f) {
	
				Destroy (kayanTileParents [0].transform.FindChild ("Cube1").gameObject);
				Destroy (kayanTileParents [0].transform.FindChild ("Cube2").gameObject);
				Destroy (kayanTileParents [0].transform.FindChild ("Cube3").gameObject);
				Destroy (kayanTileParents [0].transform.FindChild ("Cube4").gameObject);

				GameObject tempTile = kayanTileParents [0];
				kayanTileParents.Remove (kayanTileParents [0]);
				Destroy (tempTile);

				GameObject tempGo = (GameObject)Instantiate (kayanTiles, new Vector3 (0.05f, kayanTileParents [4].rigidbody.position.y + yPosition, -0.57f), Quaternion.identity);
				kayanTileParents.Add (tempGo);
				// The new row is pushed with the current, larger kaymaSpeed rather than the
				// starting value.
				setUpdateForce (tempGo);


				kayanList.Add (tempGo.transform.FindChild ("Cube1").gameObject);
				kayanList.Add (tempGo.transform.FindChild ("Cube2").gameObject);
				kayanList.Add (tempGo.transform.FindChild ("Cube3").gameObject);
				kayanList.Add (tempGo.transform.FindChild ("Cube4").gameObject);

				// Same even column pick as in Start, but always black.
				int PianoTile = 0;
				while (findPianoTile == false) {
					PianoTile = Random.Range (randomDeger, 4);
					if (PianoTile == 3) {

						kayanList [randomDeger].renderer.material.mainTexture = blackTile;
						findPianoTile = true;
					} else {
						randomDeger++;

					}

				}
					
				kayanList.Clear ();
				findPianoTile = false;
				randomDeger = 0;
			}
	
			

		}

	}


	/// <summary>
	/// Called on the start tap; the flag must be set first, since setForce does nothing while it is
	/// false.
	/// </summary>
	public void setTrue(){
		isGameStart = true;
		setForce ();

	
	}


	public void setForce(){
	if (isGameStart == true) {
			foreach (GameObject obj in kayanTileParents) {
		
				obj.transform.rigidbody.AddRelativeForce (new Vector3 (0, kaymaSpeed, 0));

				obj.transform.FindChild ("Cube1").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
				obj.transform.FindChild ("Cube2").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
				obj.transform.FindChild ("Cube3").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
				obj.transform.FindChild ("Cube4").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
			
			}
		}
	}

	/// <summary>
	/// Writes through the static text captured in Start, so an instance made with new still updates
	/// the scene's score.
	/// </summary>
	public void scoreUp(int score){
		scoreTextOrj.text = ""+score;
	}

	public void setUpdateForce(GameObject go){
		go.rigidbody.AddRelativeForce (new Vector3 (0, kaymaSpeed, 0));

		go.transform.FindChild ("Cube1").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
		go.transform.FindChild ("Cube2").gameObject.rigidbody.AddForce (new Vector3 (0,kaymaSpeed , 0));
		go.transform.FindChild ("Cube3").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
		go.transform.FindChild ("Cube4").gameObject.rigidbody.AddForce (new Vector3 (0, kaymaSpeed, 0));
	}

	/// <summary>
	/// Only forgets the rows and unfreezes time; the row objects are not destroyed here.
	/// </summary>
	public void Temizle(){
		kayanTileParents.Clear ();
		isGameStart = false;
		kayanList.Clear ();
		Time.timeScale = 1;
		
	}



	/// <summary>
	/// Menu and Again clear the static state and zero MuzikCalma's shared score before loading a
	/// scene, because statics outlive a level load.
	/// </summary>
	public void Menu(){
		Temizle ();
		MuzikCalma scorer = new MuzikCalma ();
		scorer.scoreReset ();
		Application.LoadLevel (0);

	}

	public void Again(){
		Temizle ();
		MuzikCalma scorer = new MuzikCalma ();
		scorer.scoreReset ();
		Application.LoadLevel (3);
	}

	/// <summary>
	/// Shows the final score and keeps the larger of it and the stored hScore; an absent key reads
	/// as 0, and int.Parse throws on a score text that is not a whole number. Example: 12 over a
	/// stored 9 saves 12 and shows Best:12.
	/// </summary>
	public void setScore(){
		
		menuScoreTextUser.text = scoreTextOrj.text;
		int intScore = int.Parse (scoreTextOrj.text);
		if (intScore > PlayerPrefs.GetInt ("hScore")) {
			PlayerPrefs.SetInt ("hScore",intScore );
			PlayerPrefs.Save ();
		} 
		hScoreTextUser.text = "Best:" + PlayerPrefs.GetInt ("hScore");
	}


}
