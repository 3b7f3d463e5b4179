/*
 * Checks the Main menu scene built by Program.BuildMain, the music that outlives scene loads, and
 * LoadingScene's hand-off by build index. The constructor loads Main before building the menu, and
 * xUnit makes a new instance for each test, so every test starts from a fresh menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Scene 0, Main: main.cs, BgSoundScript; and LoadingScene.
	public class MainTests : World
	{
		readonly main menu;

		public MainTests ()
		{
			Load ("Main");
			menu = Program.BuildMain ();
		}

		float Bar => menu.layerChoco.GetComponent<Image> ().fillAmount;
		float Heart => menu.heart.GetComponent<Image> ().fillAmount;

		[Fact]
		public void IntroFillsDrainsTheBarFrom8sAndBlinks ()
		{
			// Timeline: at 2 seconds both bars are full. The eyes flip at 3 seconds and flip back
			// at 4. The bar is still full at 7.9, part-drained at 8.4 and empty at 10.4, while the
			// heart stays full.
			Player.Run (2);
			Assert.Equal (1, Bar);
			Assert.Equal (1, Heart);
			Assert.True (Shown ("layer_2"));
			bool eyes = menu.chEyes.activeSelf;
			Player.Run (1);
			Assert.NotEqual (eyes, menu.chEyes.activeSelf);
			Player.Run (1);
			Assert.Equal (eyes, menu.chEyes.activeSelf);
			Player.Run (3.9f);
			Assert.Equal (1, Bar);
			Player.Run (0.5f);
			Assert.InRange (Bar, 0.01f, 0.99f);
			Player.Run (2);
			Assert.Equal (0, Bar);
			Assert.Equal (1, Heart);
		}

		[Fact]
		public void PlayDisablesItselfAndGoesThroughLoadingSceneToSelection ()
		{
			Player.Frame ();
			Click ("play-button");
			Assert.False (On ("play-button"));
			RunUntil ("LoadingScene", 3);
			// Build index 1 is the selection scene.
			Assert.Equal (1, LoadingScene.SceneNumber);
			RunUntil ("selection", 1);
		}

		// After a finished run, Play starts a new one: Mixing's intro, shape filling's first step and the egg scene's closed door.
		[Fact]
		public void PlayAfterAFinishedRunStartsANewOne ()
		{
			// These flags are set to the state a finished run leaves; Play must reset all three.
			Game.bowlMove = false;
			Game.step = 2;
			Game.doorOpen = true;
			Player.Frame ();
			Click ("play-button");
			RunUntil ("LoadingScene", 3);
			Assert.True (Game.bowlMove && Game.step == 1 && !Game.doorOpen);
		}

		[Fact]
		public void MoreAndRateUsOpenTheStore ()
		{
			Player.Frame ();
			Click ("more");
			Assert.StartsWith ("https://play.google.com/store/apps/developer?id=", Player.OpenedURL);
			Click ("rate-us");
			Assert.StartsWith ("https://play.google.com/store/apps/details?id=", Player.OpenedURL);
		}

		[Fact]
		public void LoadingSceneLoadsTheBuildIndexItIsGiven ()
		{
			// Build index 4 is milk_factory2.
			LoadingScene.SceneNumber = 4;
			Load ("LoadingScene");
			RunUntil ("milk_factory2", 1);
		}

		[Fact]
		public void MusicSurvivesSceneLoadsAndTheRestGoes ()
		{
			Player.Frame ();
			Load ("selection");
			// The music object is kept across the load, while the title is destroyed.
			Assert.NotNull (Find ("music"));
			Assert.Null (Find ("tittle"));
		}
	}
}
