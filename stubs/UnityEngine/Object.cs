// Stand-in for the Unity engine: objects, components and their tree, not Unity's own code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		/// <summary>False for null and for a destroyed object, as in Unity.</summary>
		public static implicit operator bool (Object o) => o != null && !o.dead;

		/// <summary>Clones the object with its children and components; the root stands at position.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			return source.Clone (null, position - source.transform.position);
		}

		public static void Destroy (Object obj)
		{
			GameObject go = (GameObject)obj;
			go.transform.parent?.children.Remove (go.transform);
			go.Remove ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;

		internal virtual Component CloneTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Scene.StartCoroutine (this, routine);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		/// <summary>A new object joins the loaded scene, under parent when one is given.</summary>
		public GameObject (string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			if (parent != null) {
				transform.parent = parent.transform;
				parent.transform.children.Add (transform);
			}
			Scene.Objects.Add (this);
		}

		public Renderer renderer => GetComponent<Renderer> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public AudioSource audio => GetComponent<AudioSource> ();

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) => Scene.Objects.FirstOrDefault (o => o.name == name);

		/// <summary>Calls the named method, private or public, on each script of the object.</summary>
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Scene.Call (script, methodName);
		}

		internal GameObject Clone (GameObject parent, Vector3 shift)
		{
			GameObject copy = new GameObject (name, parent);
			copy.transform.position = transform.position + shift;
			copy.components.AddRange (components.Where (c => !(c is Transform)).Select (c => c.CloneTo (copy)));
			foreach (Transform child in transform.children)
				child.gameObject.Clone (copy, shift);
			return copy;
		}

		/// <summary>Takes the object and its children out of the scene; their coroutines stop.</summary>
		internal void Remove ()
		{
			dead = true;
			Scene.Objects.Remove (this);
			foreach (Transform child in transform.children)
				child.gameObject.Remove ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent { get; internal set; }
		public readonly List<Transform> children = new List<Transform> ();
		public Transform root => parent == null ? this : parent.root;

		/// <summary>Looks through the direct children only.</summary>
		public Transform FindChild (string name) => children.FirstOrDefault (c => c.gameObject.name == name);
	}
}
