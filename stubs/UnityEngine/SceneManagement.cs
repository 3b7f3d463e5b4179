// Stand-in for the Unity engine's scene manager. The scene names and build indices come from
// ProjectSettings/EditorBuildSettings.asset; a load takes effect at the end of the frame, and
// sceneLoaded lets the host create that scene's objects.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single
	}

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static List<string> names;
		static Scene active = new Scene { name = "", buildIndex = -1 };
		static Scene? pending;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		static List<string> Names {
			get {
				if (names == null) {
					names = new List<string> ();
					foreach (string line in File.ReadAllLines (SettingsPath ())) {
						string text = line.Trim ();
						// Every path: entry counts, even one marked not enabled, unlike a Unity
						// build, which leaves disabled scenes out of the build indices.
						if (text.StartsWith ("path:"))
							names.Add (Path.GetFileNameWithoutExtension (text.Substring (5).Trim ()));
					}
				}
				return names;
			}
		}

		static string SettingsPath ()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory (), AppContext.BaseDirectory })
				for (DirectoryInfo dir = new DirectoryInfo (start); dir != null; dir = dir.Parent) {
					string path = Path.Combine (dir.FullName, "ProjectSettings", "EditorBuildSettings.asset");
					if (File.Exists (path))
						return path;
				}
			throw new FileNotFoundException ("ProjectSettings/EditorBuildSettings.asset");
		}

		public static Scene GetActiveScene ()
		{
			return active;
		}

		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			// Matches the file name only, unlike Unity, which also accepts the scene's path.
			int index = Names.IndexOf (sceneName);
			if (index < 0)
				Debug.Log ("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			else
				LoadScene (index, mode);
		}

		public static void LoadScene (int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= Names.Count)
				Debug.Log ("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
			else
				pending = new Scene { name = Names[sceneBuildIndex], buildIndex = sceneBuildIndex };
		}

		// End of frame: every object not kept by DontDestroyOnLoad goes, and the scene becomes active.
		internal static void ApplyPending ()
		{
			if (pending == null)
				return;
			foreach (GameObject go in GameObject.all.ToArray ())
				if (!Kept (go))
					Player.Remove (go);
			active = pending.Value;
			pending = null;
			sceneLoaded?.Invoke (active, LoadSceneMode.Single);
		}

		static bool Kept (GameObject go)
		{
			return go.kept || (go.transform.parent != null && Kept (go.transform.parent.gameObject));
		}

		internal static void Reset ()
		{
			active = new Scene { name = "", buildIndex = -1 };
			pending = null;
			sceneLoaded = null;
		}
	}
}
