// The start: a console host that does the host's part for scene 0 (Main) as its scene file would,
// plays it through the engine stand-in's Player, clicks Play and runs until the next scene is active.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static int Main ()
	{
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "Main")
				BuildMain ();
			if (scene.name == "LoadingScene")
				BuildLoadingScene ();
		};
		SceneManager.LoadScene (0);
		Player.Frame ();
		Player.Run (10);
		Player.Click (GameObject.Find ("play-button"));
		for (int frame = 0; frame < 600 && (SceneManager.GetActiveScene ().name == "Main" || SceneManager.GetActiveScene ().name == "LoadingScene"); frame++)
			Player.Frame ();
		Debug.Log ("Active scene: " + SceneManager.GetActiveScene ().name);
		return SceneManager.GetActiveScene ().name == "selection" ? 0 : 1;
	}

	// Scene 0: the objects main.cs looks up, its four fields, its buttons and the music object.
	public static main BuildMain ()
	{
		foreach (string name in new[] { "tittle", "texture-machine1", "layer_2" })
			new GameObject (name).AddComponent<SpriteRenderer> ();
		GameObject.Find ("layer_2").GetComponent<SpriteRenderer> ().enabled = false;
		foreach (string name in new[] { "particle (1)", "welcome to wedding cake factory (1)", "click-blip (1)" })
			new GameObject (name).AddComponent<AudioSource> ();
		foreach (string name in new[] { "Hit_03", "Spiral_02.1.2 Fairydust" })
			new GameObject (name).AddComponent<ParticleSystem> ();
		main menu = new GameObject ("main").AddComponent<main> ();
		menu.chEyes = new GameObject ("ch_eyes");
		menu.layerChoco = new GameObject ("layer_choco");
		menu.heart = new GameObject ("heart");
		menu.layerChoco.AddComponent<Image> ().fillAmount = 0;
		menu.heart.AddComponent<Image> ().fillAmount = 0;
		menu.particle_sound = new GameObject ("particle_sound").AddComponent<AudioSource> ();
		Button ("play-button", menu, "play");
		Button ("more", menu, "more");
		Button ("rate-us", menu, "rate_us");
		GameObject music = new GameObject ("music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BgSoundScript> ();
		return menu;
	}

	// Scene 23: one object with LoadingScene.
	public static void BuildLoadingScene ()
	{
		new GameObject ("loading").AddComponent<LoadingScene> ();
	}

	static void Button (string name, Component handler, string message)
	{
		GameObject go = new GameObject (name);
		go.AddComponent<BoxCollider> ();
		tk2dButton button = go.AddComponent<tk2dButton> ();
		button.targetObject = handler.gameObject;
		button.messageName = message;
	}
}
