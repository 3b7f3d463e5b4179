using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Game.Tests
{
	// Each test starts from an empty world and a new GameManager; LoadingScene's scene gets its object.
	public abstract class World
	{
		protected World ()
		{
			Player.Reset ();
			typeof (GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
			LoadingScene.SceneNumber = 0;
			SceneManager.sceneLoaded += (scene, mode) => {
				if (scene.name == "LoadingScene")
					Program.BuildLoadingScene ();
			};
		}

		protected static GameManager Game => GameManager.Instance;
		protected static string Active => SceneManager.GetActiveScene ().name;

		// Loads the scene and applies the load, ready for its objects.
		protected static void Load (string scene)
		{
			SceneManager.LoadScene (scene);
			Player.Frame ();
		}

		protected static GameObject Obj (string name, params Type[] components)
		{
			GameObject go = new GameObject (name);
			foreach (Type type in components)
				go.AddComponent (type);
			return go;
		}

		// The usual scene object: a sprite with a collider, a sound, a particle effect and an animator.
		protected static GameObject Prop (string name, bool shown = true, bool collider = true)
		{
			GameObject go = Obj (name, typeof (SpriteRenderer), typeof (BoxCollider), typeof (AudioSource), typeof (ParticleSystem), typeof (Animator));
			go.GetComponent<SpriteRenderer> ().enabled = shown;
			go.GetComponent<BoxCollider> ().enabled = collider;
			return go;
		}

		protected static void Props (params string[] names)
		{
			foreach (string name in names)
				Prop (name);
		}

		// Props that the scene starts hidden.
		protected static void Hidden (params string[] names)
		{
			foreach (string name in names)
				Prop (name, false);
		}

		// A scene script on its own object, as the scene holds it.
		protected static T Script<T> () where T : Component => Obj ("GameObject").AddComponent<T> ();

		// A 2D Toolkit button wired to the handler's method, as the scene wires it.
		protected static GameObject Button (string name, Component handler, string message, bool enabled = false, bool shown = true)
		{
			GameObject go = Prop (name, shown);
			tk2dButton button = go.AddComponent<tk2dButton> ();
			button.targetObject = handler.gameObject;
			button.messageName = message;
			button.enabled = enabled;
			return go;
		}

		protected static GameObject Find (string name) => GameObject.Find (name);
		protected static Transform At (string name) => Find (name).transform;
		protected static Vector3 Local (string name) => Find (name).transform.localPosition;
		protected static bool Shown (string name) => Find (name).GetComponent<SpriteRenderer> ().enabled;
		protected static bool On (string name) => Find (name).GetComponent<tk2dButton> ().enabled;
		protected static bool ColliderOn (string name) => Find (name).GetComponent<BoxCollider> ().enabled;
		protected static void Click (string name) => Player.Click (Find (name));
		protected static void DragTo (string name, string target) => Player.DragTo (Find (name), Find (target));

		// Clicks the button; LoadingScene loads with that number and goes on to the scene.
		protected static void NextLoads (string button, int number, string scene)
		{
			Click (button);
			RunUntil ("LoadingScene", 1);
			Assert.Equal (number, LoadingScene.SceneNumber);
			RunUntil (scene, 1);
		}

		// Runs until the scene is active, at most the given game time.
		protected static void RunUntil (string scene, float seconds = 10)
		{
			for (float t = 0; t < seconds && Active != scene; t += Player.FrameTime)
				Player.Frame ();
			Assert.Equal (scene, Active);
		}
	}
}
