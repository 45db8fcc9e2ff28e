// Stand-in for the Unity engine: the components, assets and values that the scripts use, not Unity's own code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>Moves the position by velocity times Time.deltaTime each frame; no gravity.</summary>
		public Vector3 velocity;

		public Vector3 position {
			get => transform.position;
			set => transform.position = value;
		}

		/// <summary>One fixed step of 0.02 s on a mass of 1.</summary>
		public void AddForce (Vector3 force)
		{
			velocity += force * 0.02f;
		}

		/// <summary>Nothing here is ever rotated, so relative is the same as world.</summary>
		public void AddRelativeForce (Vector3 force)
		{
			AddForce (force);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();

		/// <summary>Each clone gets its own Material, so one tile's texture changes alone.</summary>
		internal override Component CloneTo (GameObject owner)
		{
			Renderer copy = (Renderer)base.CloneTo (owner);
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	/// <summary>A named asset with no picture.</summary>
	public class Texture : Object
	{
		public Texture (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Each Play, in order, for the host to print.</summary>
		public static readonly List<AudioSource> Played = new List<AudioSource> ();
		public bool mute;

		public void Play ()
		{
			Played.Add (this);
		}
	}

	public class Canvas : Behaviour
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
