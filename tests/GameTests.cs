/*
 * Plays the game through Host.Start and Host.Do and checks both the returned screens and the scene
 * objects behind them. Every test calls Host.Start, which reloads the menu, but the texture cache,
 * PlayerPrefs and the Requested list are static and carry over, so the tests read stored best
 * scores and clear Requested instead of assuming an empty state. The Boxes helpers step one frame
 * per command and watch box textures, since a box's texture changes as frames pass and a tap only
 * counts on the right one. Falling-tiles taps pick cubes by column name and by row index counted
 * from the bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test for each thing the game does, played through the host as `dotnet run --project host` plays it.</summary>
public class GameTests
{
	/// <summary>
	/// Ad unit names as InterstitialAd records them; the menu shows the first and every game-over
	/// screen the second.
	/// </summary>
	const string MenuAd = "ca-app-pub-0000000000000000/1111111111", GameOverAd = "ca-app-pub-0000000000000000/0000000000";

	static string Texture (GameObject o) => o.renderer.material.mainTexture.name;

	/// <summary>
	/// Child order is the cube order, so index i is the tile named Cube i+1.
	/// </summary>
	static List<string> Tiles (GameObject row) => row.transform.children.Select (c => Texture (c.gameObject)).ToList ();

	/// <summary>Lets frames pass until a box shows the texture, then one more for the box to take it in.</summary>
	static string WaitForBox (string texture)
	{
		// 3000 frames are 60 simulated seconds.
		for (int frame = 0; frame < 3000; frame++) {
			Host.Do ("wait 0.02");
			GameObject box = Scene.Objects.FirstOrDefault (o => o.name.StartsWith ("Box") && Texture (o) == texture);
			if (box != null) {
				Host.Do ("wait 0.02");
				return box.name;
			}
		}
		throw new Exception ("no box showed " + texture);
	}

	/// <summary>
	/// Taps a knife twice and returns the screen once the round ends. A point and a knife can come to one box
	/// in the same frame, and a tap on that knife scores the point, so such a tap starts over.
	/// </summary>
	static string TapKnivesUntilTheRoundEnds ()
	{
		for (int tries = 0; tries < 20; tries++) {
			string knife = WaitForBox ("knife");
			// A first tap whose screen does not end with the RedMusic sound is taken as not a
			// plain knife tap, and the search starts over.
			if (!Host.Do ("tap " + knife).EndsWith ("sounds: RedMusic"))
				continue;
			string screen = Host.Do ("tap " + knife);
			// Time scale 0 on level 1 marks the ended round.
			if (screen.StartsWith ("level 1, time scale 0"))
				return screen;
		}
		throw new Exception ("two knife taps did not end the round");
	}

	[Fact]
	public void MenuTileTexturePicksItsLevelAndBackQuits ()
	{
		Host.Start ();
		foreach ((string tile, int level) in new [] { ("Boxes", 1), ("Colours", 2), ("FallingTiles", 3) }) {
			Assert.StartsWith ($"level {level},", Host.Do ("tap " + tile));
			Assert.StartsWith ("level 0,", Host.Do ("back"));
		}
		// The texture picks the level, not the tile.
		Host.OnScreen ("Boxes") [0].renderer.material.mainTexture = Host.OnScreen ("Colours") [0].renderer.material.mainTexture;
		Assert.StartsWith ("level 2,", Host.Do ("tap Boxes"));
		Host.Do ("back");
		// On the menu, back quits, and the quit line ends the screen.
		Assert.EndsWith ("quit", Host.Do ("back"));
		Assert.True (Scene.QuitRequested);
	}

	[Fact]
	public void MenuShowsAnInterstitialOnceLoadedAndRequestsAnother ()
	{
		// Requested is static and other tests add to it, so it is emptied first.
		InterstitialAd.Requested.Clear ();
		Assert.EndsWith ("interstitial shown: " + MenuAd, Host.Start ());
		Assert.Equal (new [] { MenuAd, MenuAd }, InterstitialAd.Requested);
		// No second interstitial within the next 50 frames.
		Assert.DoesNotContain ("interstitial", Host.Do ("wait 1"));
	}

	[Fact]
	public void BoxesScorePointsAndTwoKnifeTapsEndTheRoundAlsoAfterAgain ()
	{
		Host.Start ();
		Host.Do ("tap Boxes");
		// A point that comes while the box still shows a knife is not blanked by that knife: it turns into one.
		Dictionary<string, string> last = new Dictionary<string, string> ();
		HashSet<string> overKnife = new HashSet<string> ();
		List<string> afterPoint = new List<string> ();
		// Samples eight boxes that went from knife to point and checks the texture each one shows
		// next.
		for (int frame = 0; afterPoint.Count < 8; frame++) {
			Assert.True (frame < 30000, "too few points came over a knife");
			Host.Do ("wait 0.02");
			foreach (GameObject box in Scene.Objects.Where (o => o.name.StartsWith ("Box"))) {
				string before = last.GetValueOrDefault (box.name), now = last [box.name] = Texture (box);
				if (before == "knife" && now == "point")
					overKnife.Add (box.name);
				else if (now != "point" && overKnife.Remove (box.name))
					afterPoint.Add (now);
			}
		}
		Assert.All (afterPoint, texture => Assert.Equal ("knife", texture));
		string screen = Host.Do ("tap " + WaitForBox ("point"));
		Assert.Contains ("Score \"Score: 1\"", screen);
		Assert.EndsWith ("sounds: Note1", screen);
		// Read before the round because PlayerPrefs keeps the high score from earlier runs and
		// tests.
		int best = PlayerPrefs.GetInt ("HighScore");
		screen = TapKnivesUntilTheRoundEnds ();
		string score = screen.Split ("Score \"Score: ") [1].Split ('"') [0];
		best = Math.Max (best, int.Parse (score));
		// Labels and buttons under the panel show in this order once it has moved on screen.
		Assert.Contains ($"LastScore \"{score}\"\nBestScore \"Best {best}\"\nMenu [button]\nAgain [button]", screen);
		Assert.EndsWith ("interstitial shown: " + GameOverAd, screen);
		Assert.StartsWith ("level 1, time scale 1", Host.Do ("tap Again"));
		Assert.EndsWith ("interstitial shown: " + GameOverAd, TapKnivesUntilTheRoundEnds ());
		Assert.StartsWith ("level 0, time scale 1", Host.Do ("tap Menu"));
	}

	[Fact]
	public void ColoursEachTapPlaysTheNextNoteAndGivesTheNextColour ()
	{
		Host.Start ();
		Host.Do ("tap Colours");
		List<Texture> cycle = Host.OnScreen ("Tile1") [0].GetComponent<level2Colors> ().tList;
		int first = -1;
		// 62 taps run through the 61 notes once and wrap to Note1, moving through the four tiles
		// in turn.
		for (int tap = 0; tap < 62; tap++) {
			string tile = "Tile" + (tap % 4 + 1);
			Assert.EndsWith ("sounds: Note" + (tap % 61 + 1), Host.Do ("tap " + tile));
			int colour = cycle.IndexOf (Host.OnScreen (tile) [0].renderer.material.mainTexture);
			first = first < 0 ? colour : first;
			// The tapped tile's colour index must advance by one per tap, across all four tiles,
			// wrapping at 11.
			Assert.Equal ((first + tap) % 11, colour);
		}
		Host.Do ("back");
	}

	[Fact]
	public void FallingTilesScrollScoreAndEndByAWhiteTapOrAPassingDarkTile ()
	{
		Host.Start ();
		Host.Do ("tap FallingTiles");
		List<GameObject> rows = Host.OnScreen ("Row");
		Assert.Equal (6, rows.Count);
		Assert.All (rows, row => Assert.Single (Tiles (row), t => t != "white"));
		int start = Tiles (rows [0]).IndexOf ("start");
		string screen = Host.Do ($"tap Cube{start + 1}");
		Assert.Contains ("Score \"1\"", screen);
		Assert.True (rows [0].transform.position.y < 0);
		for (int row = 1; row < 6; row++) {
			// All cubes of a row share its y, so the (row+1)th lowest cube with that column number
			// lies in that row.
			screen = Host.Do ($"tap Cube{Tiles (rows [row]).IndexOf ("black") + 1} {row + 1}");
			Assert.EndsWith ("sounds: Note" + (row + 1), screen);
			Assert.Contains ("Score \"" + (row + 1) + "\"", screen);
			Assert.DoesNotContain ("black", Tiles (rows [row]));
		}
		// After 50 frames six rows show again, with one black tile left, in the top row.
		Host.Do ("wait 1");
		rows = Host.OnScreen ("Row");
		Assert.Equal (6, rows.Count);
		Assert.Equal (new [] { "black" }, rows.SelectMany (Tiles).Where (t => t == "black"));
		Assert.Contains ("black", Tiles (rows [5]));
		// Six taps scored 6, so the best shown is at least 6.
		int best = Math.Max (6, PlayerPrefs.GetInt ("hScore"));
		int white = Tiles (rows [0]).IndexOf ("white");
		screen = Host.Do ($"tap Cube{white + 1}");
		Assert.Equal ("red", Tiles (rows [0]) [white]);
		Assert.StartsWith ("level 3, time scale 0", screen);
		Assert.Contains ("MenuScore \"6\"\nBestScore \"Best:" + best + "\"", screen);
		Assert.EndsWith ("sounds: BadSound\ninterstitial shown: " + GameOverAd, screen);

		// Again reloads level 3 with time running and the score back at 0.
		Assert.Contains ("level 3, time scale 1\nScore \"0\"", Host.Do ("tap Again"));
		start = Tiles (Host.OnScreen ("Row") [0]).IndexOf ("start");
		Assert.Contains ("Score \"1\"", Host.Do ($"tap Cube{start + 1}"));
		// With only the start tile tapped, a second of frames ends the round without a tap on
		// white.
		screen = Host.Do ("wait 1");
		Assert.StartsWith ("level 3, time scale 0", screen);
		Assert.Contains ("MenuScore \"1\"", screen);
		Assert.EndsWith ("interstitial shown: " + GameOverAd, screen);
		Assert.StartsWith ("level 0, time scale 1", Host.Do ("tap Menu"));
	}

	[Fact]
	public void BackInALevelReturnsToTheMenuWithTimeRunning ()
	{
		Host.Start ();
		Host.Do ("tap Boxes");
		TapKnivesUntilTheRoundEnds ();
		// Back during game over loads the menu, and time runs again.
		Assert.StartsWith ("level 0, time scale 1", Host.Do ("back"));
	}
}
