// Stand-in of the Unity engine (not the engine): objects, components and the scene hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool alive => true;

		// False for null or a destroyed object
		public static implicit operator bool (Object o) => o != null && o.alive;

		internal Object Clone () => (Object)MemberwiseClone ();

		// Copies the hierarchy, points references into it at the copies, and awakens the copy in the scene
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			var copy = original.Copy (null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Every instance field, private or not, is cloned and remapped here, whereas Unity's
			// Instantiate copies only serialized fields and leaves the rest as a new component
			// would have them.
			foreach (var c in map.Values.OfType<Component> ())
				foreach (var f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue (c) is Object o && map.TryGetValue (o, out var n))
						f.SetValue (c, n);
			Engine.Scene.AddRange (map.Values.OfType<GameObject> ());
			Engine.Awaken ();
			return copy;
		}

		// Keeps the object with its children across Application.LoadLevel
		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).keep = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool destroyed, keep;
		internal List<Component> components = new ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.Scene.Add (this);
		}

		internal override bool alive => !destroyed;
		public Transform transform => (Transform)components [0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Only sets the flag: unlike Unity, SetActive here calls no OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		/// <summary>
		/// Compares the whole name only, while Unity's Find also treats a name with slashes as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) => Engine.Scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.Scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		// Calls the method on each component that has one
		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (var c in components.ToList ())
				received |= Engine.Call (c, methodName, out _);
			if (!received)
				Debug.Log ("Error: SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map)
		{
			var g = (GameObject)Clone ();
			map [this] = g;
			g.components = components.Select (c => {
				var n = (Component)c.Clone ();
				n.gameObject = g;
				return (Component)(map [c] = n);
			}).ToList ();
			g.transform.children = new ();
			g.transform.p = null;
			g.transform.parent = parent;
			foreach (var child in transform.children)
				child.gameObject.Copy (g.transform, map);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool alive => gameObject.alive;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new (1, 1, 1);
		public Quaternion rotation;
		internal List<Transform> children = new ();
		internal Transform p;

		public Transform parent {
			get => p;
			set {
				p?.children.Remove (this);
				p = value;
				value?.children.Add (this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoke, started;

		public void Invoke (string methodName, float time) => Engine.Later (this, time, () => Engine.Call (this, methodName, out _));
	}

	public class TextMesh : Component { public string text; }
	public class SpriteRenderer : Component { }
	public class Camera : Component { }

	// No sound device: Play logs the clip, and it plays for the clip's length
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float end;

		public bool isPlaying => clip && Time.time < end;

		public void Play ()
		{
			Debug.Log ("Playing clip " + clip?.name);
			end = Time.time + (clip?.length ?? 0);
		}
	}

	public class AudioClip : Object { public float length; }
	public class Texture : Object { }
	public class Sprite : Object { }
	public class Shader : Object { }
	public class GUISkin : Object { }

	/// <summary>
	/// The bounds are dropped; Unity's RangeAttribute keeps them as min and max fields.
	/// </summary>
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
}
