// Does the Unity player's part: builds the four scenes as the inspector would, runs 50 simulated frames a
// second and turns typed commands into taps and the back key.
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A button on a canvas: a tap calls the method it is wired to.</summary>
public class Button : Behaviour
{
	/// <summary>
	/// Host.Do invokes this delegate itself instead of sending OnMouseDown, so a tap on an object
	/// with a Button reaches only the wired method.
	/// </summary>
	public Action onClick;
}

public static class Host
{
	/// <summary>
	/// One frame is 0.02 s, so a wait of 1 second runs 50 frames and Time.deltaTime is 0.02 times
	/// the time scale.
	/// </summary>
	const float FrameTime = 0.02f;
	const string Usage = "usage: tap NAME [N] | wait SECONDS | back";
	/// <summary>
	/// Shared by every scene and every Start call, so two requests for one texture name give the
	/// same object and textures can be compared by reference, as the tests do with IndexOf.
	/// </summary>
	static readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture> ();
	static readonly string[] colours = { "red", "orange", "yellow", "green", "cyan", "blue", "indigo", "violet", "pink", "brown", "grey" };

	public static void Main ()
	{
		Console.WriteLine (Start ());
		string line;
		// The loop stops at the end of input or once a script has asked to quit; a quit during a
		// command still prints that command's screen first.
		while (!Scene.QuitRequested && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Do (line));
	}

	/// <summary>Registers the scene builders, loads the menu and runs its first frame.</summary>
	public static string Start ()
	{
		Scene.QuitRequested = false;
		// The keys are the level numbers the scripts pass to Application.LoadLevel: 0 menu, 1
		// Boxes, 2 Colours, 3 FallingTiles.
		Scene.Builders [0] = Menu;
		Scene.Builders [1] = Boxes;
		Scene.Builders [2] = Colours;
		Scene.Builders [3] = FallingTiles;
		// Load builds the menu's objects at once, but their Start methods run only in the next
		// frame.
		Scene.Load (0);
		Step ();
		return Screen ();
	}

	/// <summary>Carries out one command and returns the screen, or the usage for an unknown command.</summary>
	public static string Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int n = 1;
		float seconds = 0;
		if (words.Length == 1 && words [0] == "back") {
			Input.Press (KeyCode.Escape);
			Step ();
		} else if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], out seconds)) {
			// Rounds to whole frames with at least one: wait 1 gives 50 frames, and wait 0 or a
			// negative wait gives 1; the loop ends early if a frame asks to quit.
			for (int i = 0; i < Math.Max (1, (int)Math.Round (seconds / FrameTime)) && !Scene.QuitRequested; i++)
				Step ();
		} else if (words.Length >= 2 && words [0] == "tap" && (words.Length == 2 || words.Length == 3 && int.TryParse (words [2], out n))) {
			// tap Cube2 3 picks the third-lowest on-screen Cube2; an index of 0 or past the count
			// gives null, so nothing is tapped but a frame still runs.
			GameObject target = OnScreen (words [1]).ElementAtOrDefault (n - 1);
			// A Button's delegate takes the place of OnMouseDown; other objects get OnMouseDown on
			// each of their scripts.
			if (target?.GetComponent<Button> () is Button button)
				button.onClick ();
			else
				target?.SendMessage ("OnMouseDown");
			Step ();
		} else
			return Usage;
		return Screen ();
	}

	/// <summary>The on-screen objects of that name, counting up from the bottom.</summary>
	public static List<GameObject> OnScreen (string name) =>
		Scene.Objects.Where (o => o.name == name && IsOnScreen (o)).OrderBy (o => o.transform.position.y).ToList ();

	/// <summary>An object is on screen while its root's x is at least 0.</summary>
	static bool IsOnScreen (GameObject o) => o.transform.root.position.x >= 0;

	/// <summary>One frame, and one more when it loaded a scene, so that the new scene has started.</summary>
	static void Step ()
	{
		// A frame that loads a scene returns true; the extra frame runs the new scene's Start and
		// Update, so the screen and the next command see it running, and a tap that changes level
		// costs two frames.
		if (Scene.Frame (FrameTime))
			Scene.Frame (FrameTime);
	}

	/// <summary>
	/// Lists on-screen objects in scene order, one line each: a Text shows its text, a Button is
	/// marked, a root with a renderer shows its texture, and an object whose children render, such
	/// as a falling-tiles row, shows its y and the children's textures in order. Child tiles with a
	/// parent match none of these cases, so they appear only on their row's line, and objects with
	/// none of them are left out.
	/// </summary>
	static string Screen ()
	{
		List<string> lines = new List<string> { $"level {Scene.Loaded}, time scale {Time.timeScale}" };
		foreach (GameObject o in Scene.Objects.Where (IsOnScreen)) {
			List<Transform> tiles = o.transform.children.Where (c => c.gameObject.renderer).ToList ();
			if (o.GetComponent<Text> () is Text text)
				lines.Add ($"{o.name} \"{text.text}\"");
			else if (o.GetComponent<Button> ())
				lines.Add (o.name + " [button]");
			else if (o.renderer && o.transform.parent == null)
				lines.Add (o.name + " " + o.renderer.material.mainTexture.name);
			else if (tiles.Any ())
				lines.Add ($"{o.name} at {o.transform.position.y:0.00}: " + string.Join (" ", tiles.Select (c => c.gameObject.renderer.material.mainTexture.name)));
		}
		if (AudioSource.Played.Any ())
			lines.Add ("sounds: " + string.Join (", ", AudioSource.Played.Select (s => s.gameObject.name)));
		if (InterstitialAd.Shown.Any ())
			lines.Add ("interstitial shown: " + string.Join (", ", InterstitialAd.Shown));
		// Both lists are cleared after printing, so each screen reports only the sounds and ads
		// since the previous screen, including the one printed by Start.
		AudioSource.Played.Clear ();
		InterstitialAd.Shown.Clear ();
		if (Scene.QuitRequested)
			lines.Add ("quit");
		return string.Join ("\n", lines);
	}

	static Texture Asset (string name) => textures.TryGetValue (name, out Texture texture) ? texture : textures [name] = new Texture (name);

	static GameObject Tile (string name, string texture, GameObject parent = null)
	{
		GameObject tile = new GameObject (name, parent);
		tile.AddComponent<Renderer> ().material.mainTexture = Asset (texture);
		return tile;
	}

	static Text Label (string name, string text, GameObject parent = null)
	{
		Text label = new GameObject (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Buttons are children of a panel, so they are on screen, and tappable, only while the panel's
	/// root x is at least 0.
	/// </summary>
	static void AddButton (string name, GameObject panel, Action onClick)
	{
		new GameObject (name, panel).AddComponent<Button> ().onClick = onClick;
	}

	/// <summary>A game-over panel, off screen at x = -10 until it slides in.</summary>
	static GameObject Panel (string name)
	{
		GameObject panel = new GameObject (name);
		panel.transform.position = new Vector3 (-10, 0, 0);
		return panel;
	}

	/// <summary>BlueMusic with a source of its own, 61 notes and the bad sound; a back key handler.</summary>
	static void MusicAndBanner ()
	{
		GameObject blue = new GameObject ("BlueMusic");
		blue.AddComponent<AudioSource> ();
		BlueMusicScr music = blue.AddComponent<BlueMusicScr> ();
		// The notes are named Note1 to Note61, so a played note shows by that name in the sounds
		// line; they have no renderer, text or button and are never listed on screen.
		music.audioList = Enumerable.Range (1, 61).Select (i => new GameObject ("Note" + i, blue).AddComponent<AudioSource> ()).ToArray ();
		music.kotuSes = new GameObject ("BadSound", blue).AddComponent<AudioSource> ();
		new GameObject ("Banner").AddComponent<bannerReklam> ();
	}

	static void Menu ()
	{
		string[] names = { "Boxes", "Colours", "FallingTiles" }, looks = { "white", "red", "black" };
		for (int i = 0; i < 3; i++) {
			Startmenu tile = Tile (names [i], looks [i]).AddComponent<Startmenu> ();
			tile.whiteText = Asset ("white");
			tile.redText = Asset ("red");
			tile.blackText = Asset ("black");
		}
		new GameObject ("Ads").AddComponent<Reklamm> ();
	}

	static void Boxes ()
	{
		Text score = Label ("Score", "Score: 0");
		GameObject panel = Panel ("Panel");
		panel.AddComponent<level1KayanBolum> ();
		level1Menu menu = panel.AddComponent<level1Menu> ();
		Text last = Label ("LastScore", "", panel), best = Label ("BestScore", "", panel);
		AddButton ("Menu", panel, menu.Menu);
		AddButton ("Again", panel, menu.Again);
		for (int i = 1; i <= 3; i++) {
			NewBehaviourScript box = Tile ("Box" + i, "emptyBox").AddComponent<NewBehaviourScript> ();
			box.point = Asset ("point");
			box.knife = Asset ("knife");
			box.emptyBox = Asset ("emptyBox");
			box.scoreText = score;
			box.lastScore = last;
			box.bestScore = best;
		}
		GameObject red = new GameObject ("RedMusic");
		red.AddComponent<RedMusicScr> ();
		red.AddComponent<AudioSource> ();
		MusicAndBanner ();
	}

	static void Colours ()
	{
		for (int i = 1; i <= 4; i++)
			Tile ("Tile" + i, "white").AddComponent<level2Colors> ().tList = colours.Select (Asset).ToList ();
		MusicAndBanner ();
	}

	static void FallingTiles ()
	{
		// Row is a template: a root with a Rigidbody and four Cube children, each with its own
		// Rigidbody and MuzikCalma, all at the origin; the RemoveAll below takes them out of
		// Scene.Objects without marking them dead, so they get no frames or physics yet
		// Instantiate can still clone them.
		GameObject row = new GameObject ("Row");
		row.AddComponent<Rigidbody> ();
		for (int i = 1; i <= 4; i++) {
			GameObject cube = Tile ("Cube" + i, "white", row);
			cube.AddComponent<Rigidbody> ();
			MuzikCalma tile = cube.AddComponent<MuzikCalma> ();
			tile.blackTile = Asset ("black");
			tile.greTile = Asset ("grey");
			tile.whiteTile = Asset ("white");
			tile.startTile = Asset ("start");
			tile.redTile = Asset ("red");
		}
		// The prefab is an asset, kept out of the scene.
		Scene.Objects.RemoveAll (o => o.transform.root == row.transform);
		// The game-over canvas starts hidden at x = -10 and carries both the Mover and the menu
		// whose methods the two buttons call.
		GameObject canvas = Panel ("CanvasMover");
		canvas.AddComponent<Mover> ();
		gameOverMenu menu = canvas.AddComponent<gameOverMenu> ();
		KayanBolum rows = new GameObject ("Rows").AddComponent<KayanBolum> ();
		rows.kayanTiles = row;
		rows.blackTile = Asset ("black");
		rows.whiteTile = Asset ("white");
		rows.greyTile = Asset ("grey");
		rows.startTile = Asset ("start");
		rows.scoreText1 = Label ("Score", "0");
		rows.menuScoreText = Label ("MenuScore", "", canvas);
		rows.hScoreText = Label ("BestScore", "", canvas);
		AddButton ("Menu", canvas, menu.Menu);
		AddButton ("Again", canvas, menu.Again);
		MusicAndBanner ();
	}
}
