// Stand-in for the Unity engine: the player's loop (scenes, frames, coroutines, physics), time, input and
// the static services that the scripts call, not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The loaded scene and its frames, driven by the host.</summary>
	public static class Scene
	{
		/// <summary>What makes each scene's objects, by the number that Application.LoadLevel takes.</summary>
		public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static int Loaded { get; private set; }
		public static bool QuitRequested;
		internal static int next = -1;
		static int frame;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		/// <summary>Every object of the loaded scene goes, with its coroutines; the builder makes the new ones.</summary>
		public static void Load (int level)
		{
			foreach (GameObject o in Objects)
				o.dead = true;
			Objects.Clear ();
			routines.Clear ();
			started.Clear ();
			next = -1;
			Loaded = level;
			Builders [level] ();
		}

		/// <summary>Runs one frame of the given seconds; true when a scene was loaded at its end.</summary>
		public static bool Frame (float seconds)
		{
			frame++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> scripts = Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts)
				if (!script.gameObject.dead && started.Add (script))
					Call (script, "Start");
			foreach (MonoBehaviour script in scripts)
				if (!script.gameObject.dead)
					Call (script, "Update");
			foreach (Routine routine in routines.ToList ()) {
				if (routine.owner.gameObject.dead)
					routines.Remove (routine);
				else if (routine.frame != frame && (routine.wait -= Time.deltaTime) <= 0)
					Resume (routine);
			}
			foreach (Rigidbody body in Objects.SelectMany (o => o.components).OfType<Rigidbody> ())
				body.position += body.velocity * Time.deltaTime;
			Input.down = KeyCode.None;
			if (next < 0)
				return false;
			Load (next);
			return true;
		}

		internal static void Call (MonoBehaviour script, string method)
		{
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			script.GetType ().GetMethod (method, any)?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Runs the routine at once up to its first yield.</summary>
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body, frame = frame };
			routines.Add (routine);
			Resume (routine);
		}

		static void Resume (Routine routine)
		{
			if (routine.body.MoveNext ())
				routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
			else
				routines.Remove (routine);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's time scaled by timeScale, so 0 while time is stopped.</summary>
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape = 27,
	}

	public static class Input
	{
		internal static KeyCode down;

		/// <summary>The key is down for the next frame only.</summary>
		public static void Press (KeyCode key)
		{
			down = key;
		}

		public static bool GetKeyDown (KeyCode key) => key == down;
	}

	public static class Application
	{
		/// <summary>The level loads at the end of this frame.</summary>
		public static void LoadLevel (int index)
		{
			Scene.next = index;
		}

		public static void Quit ()
		{
			Scene.QuitRequested = true;
		}
	}

	/// <summary>Ints by key, saved to PlayerPrefs.txt in the working directory and read at the next start.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = File.Exists (FileName)
			? File.ReadAllLines (FileName).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (FileName, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>Leaves out max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);

		/// <summary>Takes both bounds: 2^24 + 1 even steps from min to max.</summary>
		public static float Range (float min, float max) => min + (max - min) * (random.Next (16777217) / 16777216f);
	}
}
