// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the members the game's scripts call, so they build and run here
// without the engine. The world lives in static lists; Player drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy (Object obj)
		{
			if (obj != null)
				Player.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeSelf; set => SetActive (value); }

		public void SetActive (bool value)
		{
			// Only sets the flag in this stub; Unity also sends OnEnable or OnDisable to the
			// object's scripts.
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			// Compares the whole name only, unlike Unity, whose Find also takes a slash-separated
			// path through the hierarchy.
			return all.Find (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return all.Find (go => go.tag == tag && go.activeInHierarchy);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (components.Find (c => r.m_Type0.IsInstanceOfType (c)) == null)
					AddComponent (r.m_Type0);
			// Awake waits for the next Player.Frame here, while Unity calls Awake during
			// AddComponent on an active object.
			Component added = (Component)Activator.CreateInstance (type);
			added.gameObject = this;
			components.Add (added);
			return added;
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value)
		{
			if (!Send (methodName, value))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		// Sends to every script of this object; like Unity, nothing goes to an inactive object.
		internal bool Send (string methodName, object value)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray ())
					if (c is MonoBehaviour b && !b.destroyed)
						received |= Invoke (b, methodName, value);
			return received;
		}

		// Calls the method, whatever its access, and starts an IEnumerator result as a coroutine.
		internal static bool Invoke (MonoBehaviour b, string methodName, object value)
		{
			MethodInfo m = Method (b.GetType (), methodName);
			if (m == null)
				return false;
			object result;
			try {
				result = m.Invoke (b, m.GetParameters ().Length == 1 ? new[] { value } : null);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			if (result is IEnumerator routine)
				b.StartCoroutine (routine);
			return true;
		}

		static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo found)) {
				for (Type t = type; found == null && t != null; t = t.BaseType)
					found = Array.Find (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name);
				methods[(type, name)] = found;
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Player.StartCoroutine (this, routine);
		}
	}

	// Translation-only hierarchy: position = parent's position + localPosition.
	public class Transform : Component
	{
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles { get; set; }

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set {
				Vector3 kept = position;
				parentTransform = value;
				position = kept;
			}
		}

		public void Rotate (Vector3 axis, float angle)
		{
			// Adds to the stored angles without wrapping, so values can leave 0..360. In Unity,
			// eulerAngles reads back within 0..360, and Rotate turns about the local axis.
			eulerAngles = eulerAngles + axis * angle;
		}
	}
}
