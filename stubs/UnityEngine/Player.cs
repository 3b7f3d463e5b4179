// Host side of the engine stand-in (not a Unity API): plays the part of Unity's player loop and
// turns a click, a drag or a key press into the messages Unity would send. The example and the
// tests use it; the game's scripts never do.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 60f;
		const double Epsilon = 1e-6;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public bool done;
		}

		internal static readonly List<Object> destroyQueue = new List<Object> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		// The last address given to Application.OpenURL.
		public static string OpenedURL { get; internal set; }

		// Game time advances one frame: Awake and Start once, Update, due coroutines, destroys,
		// then a pending scene load.
		public static void Frame ()
		{
			Time.now += FrameTime;
			Input.down.UnionWith (pressed);
			pressed.Clear ();
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call (b, "Awake");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (r.done)
					continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					r.done = true;
				else if (r.due <= Time.now + Epsilon)
					Step (r);
			}
			routines.RemoveAll (r => r.done);
			foreach (Object o in destroyQueue.ToArray ()) {
				if (o is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				} else if (o is GameObject go) {
					Remove (go);
				}
			}
			destroyQueue.Clear ();
			Input.down.Clear ();
			SceneManager.ApplyPending ();
		}

		// Frames until that much game time has passed.
		public static void Run (float seconds)
		{
			double end = Time.now + seconds;
			while (Time.now < end - Epsilon)
				Frame ();
		}

		// Mouse messages reach go only where its collider is enabled at the press; once pressed,
		// it gets its release.
		public static void Click (GameObject go)
		{
			Input.mousePosition = go.transform.position;
			bool pressed = Hit (go);
			if (pressed)
				go.Send ("OnMouseDown", null);
			Frame ();
			if (pressed)
				go.Send ("OnMouseUp", null);
		}

		// The cursor holds go at the grab point (its position + grab) and moves it to the
		// target's position + grab. The two touch only where the drag moved go.
		public static void DragTo (GameObject go, GameObject target, Vector3 grab = default)
		{
			Vector3 start = go.transform.position;
			Input.mousePosition = start + grab;
			bool pressed = Hit (go);
			if (pressed)
				go.Send ("OnMouseDown", null);
			Frame ();
			Input.mousePosition = target.transform.position + grab;
			if (pressed)
				go.Send ("OnMouseDrag", null);
			Frame ();
			if (!go.transform.position.Equals (start) && go.activeInHierarchy && target.activeInHierarchy && Hit (go) && Hit (target)) {
				go.Send ("OnTriggerEnter", target.GetComponent<Collider> ());
				target.Send ("OnTriggerEnter", go.GetComponent<Collider> ());
			}
			Frame ();
			if (pressed)
				go.Send ("OnMouseUp", null);
		}

		// go has a Collider and it is switched on.
		static bool Hit (GameObject go)
		{
			Collider own = go.GetComponent<Collider> ();
			return own != null && own.enabled;
		}

		// GetKeyDown of that key is true during the next frame.
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		// Empties the world for a new run: objects (kept ones too), coroutines, time, scene, input.
		public static void Reset ()
		{
			foreach (GameObject go in GameObject.all.ToArray ())
				Remove (go);
			routines.Clear ();
			destroyQueue.Clear ();
			pressed.Clear ();
			Input.down.Clear ();
			Time.now = 0;
			OpenedURL = null;
			SceneManager.Reset ();
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.body.MoveNext ())
				r.done = true;
			else
				r.due = Time.now + (r.body.Current is WaitForSeconds wait ? wait.seconds : FrameTime / 2);
		}

		internal static void Remove (GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			GameObject.all.Remove (go);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject go in GameObject.all.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour b)
						found.Add (b);
			return found;
		}

		static void Call (MonoBehaviour b, string message)
		{
			GameObject.Invoke (b, message, null);
		}
	}
}
