/*
 * Tests for the shape selection and mixing scenes. Each scene is built by hand from World's props
 * and from tk2dButtons wired to the scene script's methods, then driven by Player time, clicks and
 * drags. Assertions read positions, rotations, button and collider states, GameManager fields and
 * LoadingScene.SceneNumber. Mixing plays out according to the GameManager flags set before
 * Mixing() runs: the first-visit test leaves bowlMove as a new GameManager has it, while the
 * others clear it and set the one factory flag whose ingredient comes back. World's constructor
 * gives each test a fresh GameManager, so each test sets these flags itself.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Scene 1, selection: selection.cs. Scene 2, Mixing: mixing.cs, bowl_trigger.cs, bowl_2_trigger.cs, with Drag.cs.
	public class SelectionAndMixingTests : World
	{
		/// <summary>
		/// The gears that both scenes turn while the belt runs. The selection test expects each
		/// gear to end at the same z angle as the bolt, and the first Mixing visit checks nut1.
		/// </summary>
		static readonly string[] Gears = { "nut1", "nut1 (1)", "nut1 (2)", "nut1 (3)", "nut1 (4)", "nutback (1)", "nutback (2)", "nutback (3)", "nutback (4)" };
		/// <summary>
		/// Selection wires each shape button to the message made by swapping '-' for '_', so
		/// "heart-shape" sends "heart_shape".
		/// </summary>
		static readonly string[] Shapes = { "house-shape", "heart-shape", "couple-shape" };
		// Mixing's buttons and the mixing method each is wired to.
		static readonly string[] MixingButtons = { "button-milk", "milk_btn", "sugar", "sugur_btn", "flour", "flour_btn", "egg", "egg_btn",
			"cheez_btn", "cheez_btn", "oil_btn", "oil_btn", "cream_btn", "cream_btn", "salt_btn", "salt_btn", "round", "stove",
			"pipe-handle (1)", "vector_1", "handle2", "vector_2", "next", "next", "rotater", "bowl_rotator" };

		/// <summary>
		/// Returns the selection script so a test can check belt_sound; the three shape buttons
		/// start disabled.
		/// </summary>
		static selection Selection ()
		{
			Load ("selection");
			Props ("lines", "below_lines1", "below_lines", "Hit_03 (1)", "Hit_03 (2)", "Hit_03 (3)");
			Props (Gears);
			// The bolt is tagged as the scene tags it, and the belt test expects it to end at the
			// same angle as the gears.
			Prop ("bolt").tag = "bolt";
			selection scene = new GameObject ("selection").AddComponent<selection> ();
			scene.belt_sound = Prop ("belt_sound").GetComponent<AudioSource> ();
			scene.click_sound = Prop ("click_sound").GetComponent<AudioSource> ();
			foreach (string shape in Shapes)
				Button (shape, scene, shape.Replace ('-', '_'));
			return scene;
		}

		// Mixing as the scene starts; the GameManager fields are set before it, as earlier scenes leave them.
		static void Mixing ()
		{
			Load ("Mixing");
			Props ("mixing-scene", "add ingredients into molder and mix it (1)", "conveyer-belt (1)", "bowl", "lines", "lines (2)", "below_lines (1)",
				"below_lines", "nutback", "Layer-19-copy", "milk", "grid", "grid (1)", "juice-copy-4", "juice-copy-44", "cheez", "oil_", "cream_box", "salt_",
				"egg_layed", "Vector-Smart-Object", "left-part'", "fire", "bg", "open", "machine", "bowl_particle", "bowl_particle (1)", "CompltPartical",
				"Hit_03", "Hit_03 (1)", "Particle System", "Particle System (1)", "Particle System (2)", "oil_particle", "cream_particle", "salt_particle",
				"sugar_pack", "packing-flour-front-layer", "salt", "liquid_pouring (1)", "liquid pour (1)", "liquid pour (2)", "drop (1)", "shake (1)",
				"particles_3 (1)", "egg break (1)", "Clik_1 (1)", "rotate sound (1)", "click-blip (1)");
			Props (Gears);
			// Makes seven numbered copies alongside the plain "Layer-19-copy" made above.
			for (int i = 1; i <= 7; i++)
				Prop ("Layer-19-copy (" + i + ")");
			// Makes ten hand hints, hidden but with their colliders on.
			foreach (string hand in new[] { "hand (2)", "hand (3)", "hand (4)", "hand (4))", "hand (5)", "hand (6)", "hand (7)", "hand (8)", "hand-1", "hand-1 (1)" })
				Prop (hand, false);
			// The first three ingredients carry Drag in the scene; the milk's collider is switched on once it arrives.
			Prop ("milk-bottle3", true, false).AddComponent<Drag> ();
			Prop ("sugarpack").AddComponent<Drag> ();
			Prop ("Group-4-copy-2").AddComponent<Drag> ();
			// The "oil_" prop made above gets its tag here, since Props sets none.
			Find ("oil_").tag = "oil_";
			// The ingredients are dragged onto bowl_trigger, and the filled bowl onto
			// bowl_trigger_2.
			Prop ("bowl_trigger").AddComponent<bowl_trigger> ();
			Prop ("bowl_trigger_2").AddComponent<bowl_2_trigger> ();
			mixing scene = new GameObject ("mixing").AddComponent<mixing> ();
			// GameObject.Find skips inactive objects, so the tests can only find "bowl (1)" once
			// the scene activates it again, as the salt test does.
			scene.bowl = Prop ("bowl (1)");
			scene.bowl.SetActive (false);
			// Reads the pairs two at a time: 26 names give 13 buttons, all created disabled;
			// "sugar", for example, sends "sugur_btn".
			for (int i = 0; i < MixingButtons.Length; i += 2)
				Button (MixingButtons[i], scene, MixingButtons[i + 1]);
			// The egg's right half is the only button here created enabled.
			Button ("right-part", scene, "egg_break", true);
			Find ("next").GetComponent<SpriteRenderer> ().enabled = false;
			// The disabled-rotater test checks that this animator is still off after a click.
			Find ("rotater").GetComponent<Animator> ().enabled = false;
		}

		/// <summary>
		/// Looks up a public GameManager field by name, so data rows can name the flag a test sets
		/// or reads.
		/// </summary>
		static FieldInfo Flag (string flag) => typeof (GameManager).GetField (flag);
		static bool SoundPlaying (string name) => Find (name).GetComponent<AudioSource> ().isPlaying;

		[Fact]
		public void SelectionBeltRunsThreeSecondsThenEnablesTheShapesAndAnEarlyClickDoesNothing ()
		{
			// The shapes stay disabled while the belt runs for three seconds, so the click at one
			// second must leave shape at 0.
			selection scene = Selection ();
			Player.Run (1);
			Click ("heart-shape");
			Player.Run (1.9f);
			Assert.True (scene.belt_sound.isPlaying);
			Assert.All (Shapes, shape => Assert.False (On (shape)));
			// By 3.1 seconds in all, the belt has stopped and every shape button is enabled.
			Player.Run (0.2f);
			Assert.False (scene.belt_sound.isPlaying);
			Assert.All (Shapes, shape => Assert.True (On (shape)));
			Assert.Equal (0, Game.shape);
			Assert.Equal ("selection", Active);
			Assert.Equal (0.03f, Find ("lines").transform.position.x, 3);
			Assert.All (Gears, gear => Assert.Equal (-291.86f, Find (gear).transform.eulerAngles.z, 2));
			Assert.Equal (-291.86f, Find ("bolt").transform.eulerAngles.z, 2);
		}

		[Theory]
		[InlineData ("heart-shape", 1, "Mixing")]
		[InlineData ("house-shape", 2, "Mixing")]
		[InlineData ("couple-shape", 3, "LoadingScene")]
		public void SelectionShapeSetsTheShapeDisablesTheButtonsAndLoadsMixing (string button, int shape, string loaded)
		{
			Selection ();
			// This is past the belt's three seconds, so the shape buttons are enabled.
			Player.Run (3.1f);
			Click (button);
			Assert.All (Shapes, name => Assert.False (On (name)));
			Assert.Equal (shape, Game.shape);
			// One frame applies the load that the click asked for.
			Player.Frame ();
			Assert.Equal (loaded, Active);
			// Heart and house load Mixing directly and leave SceneNumber at the 0 that World set;
			// couple goes through LoadingScene with 2, which moves on to Mixing within a second.
			RunUntil ("Mixing", 1);
			Assert.Equal (loaded == "Mixing" ? 0 : 2, LoadingScene.SceneNumber);
		}

		[Fact]
		public void MixingFirstVisitPlaysTheBannerAndConveyorThenEnablesMilk ()
		{
			Mixing ();
			// The object is held before the run because Find no longer returns "lines" once the
			// scene deactivates it.
			GameObject lines = Find ("lines");
			// At 1.1 seconds the banner is moving with its voice playing; by 3.6 seconds it has
			// risen, the conveyor sounds, and milk is still locked.
			Player.Run (1.1f);
			Assert.Equal (1.76f, Local ("mixing-scene").y, 3);
			Assert.True (SoundPlaying ("add ingredients into molder and mix it (1)"));
			Player.Run (2.5f);
			Assert.Equal (5.8f, Local ("mixing-scene").y, 3);
			Assert.True (SoundPlaying ("conveyer-belt (1)"));
			Assert.False (On ("button-milk"));
			// By 5.6 seconds the conveyor has stopped, the bowl is in place and the milk button is
			// enabled.
			Player.Run (2);
			Assert.False (SoundPlaying ("conveyer-belt (1)"));
			Assert.Equal (-7.031884f, Local ("bowl").x, 3);
			Assert.Equal (291.86f, Find ("nut1").transform.eulerAngles.z, 2);
			Assert.False (lines.activeSelf);
			Assert.True (On ("button-milk"));
			Assert.False (Game.bowlMove);
		}

		[Theory]
		[InlineData ("button-milk", "milkFactory", 3, "milkFactory")]
		[InlineData ("sugar", "sugarFactory", 5, "sugar_factory")]
		[InlineData ("flour", "flourFactory", 7, "flour_factory")]
		[InlineData ("egg", "eggFactory", 8, "egg_scene")]
		[InlineData ("cheez_btn", "cheez_factory", 10, "cheez_factory")]
		[InlineData ("oil_btn", "oil_factory", 14, "oil_factory")]
		[InlineData ("cream_btn", "cream_factory", 16, "cream_factory")]
		[InlineData ("salt_btn", "salt_factory", 17, "salt_factory")]
		public void MixingIngredientButtonSetsItsFlagAndLoadsItsFactory (string button, string flag, int sceneNumber, string factory)
		{
			// Clearing the flag the first visit leaves cleared makes the scene start as a return
			// visit.
			Game.bowlMove = false;
			Mixing ();
			Player.Frame ();
			// The button is enabled directly, so the click reaches its handler without playing
			// through the unlock chain.
			Find (button).GetComponent<tk2dButton> ().enabled = true;
			Click (button);
			Assert.True ((bool)Flag (flag).GetValue (Game));
			Assert.Equal (sceneNumber, LoadingScene.SceneNumber);
			RunUntil (factory, 1);
		}

		[Theory]
		[InlineData ("milkFactory", "milk-bottle3", -3.47f, "sugar")]
		[InlineData ("sugarFactory", "sugarpack", -3.47f, "flour")]
		[InlineData ("flourFactory", "Group-4-copy-2", -3.48f, "egg")]
		[InlineData ("cheez_factory", "cheez", -3.22f, "oil_btn")]
		[InlineData ("oil_factory", "oil_", -3.11f, "cream_btn")]
		[InlineData ("cream_factory", "cream_box", -3.8f, "salt_btn")]
		public void MixingBackFromAFactoryTheIngredientSlidesPoursAndRotaterUnlocksTheNext (string flag, string ingredient, float x, string next)
		{
			// The set flag marks a return from that factory, so its ingredient slides in and waits
			// by the bowl.
			Game.bowlMove = false;
			Flag (flag).SetValue (Game, true);
			Mixing ();
			Player.Run (1.6f);
			Assert.Equal (x, Local (ingredient).x, 2);
			Assert.True (Shown ("hand (4))"));
			// Dropping the ingredient on bowl_trigger hides the hint; the pour and its particles
			// finish within 8 seconds.
			DragTo (ingredient, "bowl_trigger");
			Assert.False (Shown ("hand (4))"));
			Player.Run (8);
			Assert.False (Shown ("hand (4)"));
			Assert.True (On ("rotater"));
			Assert.True (Find ("Hit_03").GetComponent<ParticleSystem> ().isPlaying);
			// The next ingredient stays locked until the rotater is clicked. Three seconds later
			// the flag is cleared and the next button is enabled, so milk leads to sugar, flour
			// and egg, and cheese leads to oil, cream and salt.
			Assert.False (On (next));
			Click ("rotater");
			Player.Run (3);
			Assert.False ((bool)Flag (flag).GetValue (Game));
			Assert.True (On (next));
		}

		[Fact]
		public void MixingEggBreaksThenTheGridsSlideAndCheeseUnlocks ()
		{
			// The egg comes back as two halves and is broken by clicking the right half instead of
			// by a drag.
			Game.bowlMove = false;
			Game.eggFactory = true;
			Mixing ();
			Player.Run (1.1f);
			Assert.Equal (-1.45f, Local ("right-part").x, 2);
			Assert.Equal (-1.49f, Local ("left-part'").x, 2);
			Assert.Equal (1.21f, Local ("Vector-Smart-Object").y, 2);
			// Breaking the egg drops "Vector-Smart-Object" from 1.21 to -0.65 within 2.3 seconds
			// and enables the rotater.
			Click ("right-part");
			Player.Run (2.3f);
			Assert.Equal (-0.65f, Local ("Vector-Smart-Object").y, 2);
			Assert.True (On ("rotater"));
			Click ("rotater");
			// After the rotater, "grid" has moved out 4.2 seconds later; "grid (1)" comes in 2
			// seconds after that, when cheese unlocks and eggFactory is cleared.
			Player.Run (4.2f);
			Assert.Equal (6.2f, Local ("grid").x, 2);
			Assert.False (On ("cheez_btn"));
			Player.Run (2);
			Assert.Equal (-3.95f, Local ("grid (1)").x, 2);
			Assert.True (On ("cheez_btn"));
			Assert.False (Game.eggFactory);
		}

		[Fact]
		public void MixingAfterSaltTheBowlPoursAndTheStoveAndHandlesLeadToShapeFilling ()
		{
			Game.bowlMove = false;
			// Salt is the last ingredient, so after it the rotater brings out the filled bowl
			// instead of unlocking another button.
			Game.salt_factory = true;
			Mixing ();
			Player.Run (1.1f);
			Assert.Equal (-3.71f, Local ("salt_").x, 2);
			DragTo ("salt_", "bowl_trigger");
			Player.Run (6);
			Click ("rotater");
			Player.Run (6.2f);
			Assert.False (Game.salt_factory);
			Assert.Equal (-4.22f, Local ("bowl (1)").x, 2);
			// The setup gives "bowl (1)" no Drag, so this checks that the scene adds one.
			Assert.NotNull (Find ("bowl (1)").GetComponent<Drag> ());
			// Pouring the bowl raises juice-copy-44 and sends the bowl back left; the round button
			// unlocks 4.5 seconds later.
			DragTo ("bowl (1)", "bowl_trigger_2");
			Player.Run (3.2f);
			Assert.Equal (0.7090778f, Find ("juice-copy-44").transform.localScale.y, 3);
			Assert.Equal (-7.07f, Local ("bowl (1)").x, 2);
			Assert.False (On ("round"));
			Player.Run (4.5f);
			Assert.True (On ("round"));
			// The round button sends "stove"; after it, pipe-handle (1) and handle2 unlock one
			// after the other and the machine turns.
			Click ("round");
			Player.Run (6.2f);
			Assert.True (On ("pipe-handle (1)"));
			Click ("pipe-handle (1)");
			Assert.True (On ("handle2"));
			Click ("handle2");
			Player.Run (5);
			Assert.NotEqual (0, Find ("machine").transform.eulerAngles.z);
			Assert.False (On ("next"));
			Player.Run (1.2f);
			// By the end the juice has dropped from its poured height, and next is shown and
			// enabled.
			Assert.Equal (0.292022f, Find ("juice-copy-44").transform.localScale.y, 3);
			Assert.True (Shown ("next"));
			Assert.True (On ("next"));
			NextLoads ("next", 18, "shape_filling");
		}

		[Fact]
		public void MixingRotaterDoesNothingWhileDisabled ()
		{
			Game.bowlMove = false;
			Game.milkFactory = true;
			// Two seconds in, the milk has slid in but has not been poured, so the rotater is
			// still disabled.
			Mixing ();
			Player.Run (2);
			Click ("rotater");
			Player.Run (2.5f);
			// The click changes nothing: the flag stays set, sugar stays locked and the animator
			// stays off.
			Assert.True (Game.milkFactory);
			Assert.False (On ("sugar"));
			Assert.False (Find ("rotater").GetComponent<Animator> ().enabled);
		}
	}
}
