/*
 * Drives the closing scenes of a run: both steps of shape filling, the freezer, topping, delivery
 * and the last scene. It also covers Escape, the Drag component and two 2D Toolkit demo
 * controllers, all through World's scene loading, object building and simulated Player. Each scene
 * test builds the objects the scene script uses, sets the shape fields by reflection through
 * Shapes, runs frames with Player, then checks fills, alphas, positions and active states.
 * Game.shape and Game.step are static and are set before each Load. ShowsOnly reads Game.shape to
 * decide which shape field must be active. The static tables are indexed by shape minus one, so
 * their order must stay heart, house, couple.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Scenes 18-22 (shape_filling, freez_scene, topping_scene + couple_trigger, delivery, last_scene), Escape, Drag, the 2D Toolkit demos.
	public class FinishingTests : World
	{
		/// <summary>
		/// Index 0 is heart, 1 house and 2 couple; each entry is both the default object name and
		/// the suffix of a scene field found by reflection.
		/// </summary>
		static readonly string[] ShapeNames = { "heart", "house", "couple" };
		/// <summary>
		/// Per shape, the children of the step-1 mould; the step-1 test expects each of them to
		/// reach an alpha of at least 0.85.
		/// </summary>
		static readonly string[][] Baked = { new[] { "heart_fill", "heart_fill2" }, new[] { "house_baked", "house_baked (1)", "house_baked (2)", "house_baked (3)" }, new[] { "couple_baked", "down-shapee", "girll" } };
		/// <summary>
		/// Chocolate parts of each step-2 mould; ShapeFilling concatenates them with Stamped so
		/// every part starts transparent.
		/// </summary>
		static readonly string[][] Chocolate = { new[] { "cleft", "cright" }, new[] { "ccenter-part", "cleft-corner", "cbase", "cright-corner" }, new[] { "cboy", "ccenter-part", "cgirl" } };
		/// <summary>
		/// Stamped parts of each step-2 mould; the step-2 test expects each of them at an alpha of
		/// exactly 1 after the machine is clicked.
		/// </summary>
		static readonly string[][] Stamped = { new[] { "tleft", "tright" }, new[] { "tbasee", "tcenterr", "tleft-cornerr", "tright-cornerr" }, new[] { "tboy", "tgirl", "tpart1" } };
		/// <summary>
		/// Object names of the step-2 moulds, used as the names of the choco_ shapes and to find
		/// the mould whose end position is checked.
		/// </summary>
		static readonly string[] ChocolateMoulds = { "choco_heart", "house_baked (1))", "couple_baked (1)" };
		/// <summary>
		/// Expected local x and y of each step-2 mould once the chocolate has drained; At compares
		/// these to three decimals and ignores z.
		/// </summary>
		static readonly Vector3[] MouldEnds = { new Vector3 (5.74f, -1.753775f, 0), new Vector3 (5.58f, -1.08f, 0), new Vector3 (5.46f, -0.32f, 0) };
		/// <summary>
		/// Toppings are both button names and scene method names; Decorations gives the piece name
		/// for the same topping index.
		/// </summary>
		static readonly string[] Toppings = { "phool", "badaam", "gulaab" }, Decorations = { "flower", "almond", "decoration" };
		// Decoration numbers by shape, then by topping.
		static readonly string[][] Decorated = { new[] { "8 9 7 10", "5 6 7", "5 6 7" }, new[] { "11 12 13 14 15 16", "8 9 10 11 12 13", "8 9 10 11" }, new[] { "0 1 2 3 7 6", "0 1 2 3 4", "0 1 2 3 4" } };

		/// <summary>
		/// Maps a 1-based shape and topping to piece names; for example, Pieces (2, 1) reads "11 12
		/// 13 14 15 16" and yields "flower (11)" through "flower (16)".
		/// </summary>
		static string[] Pieces (int shape, int topping) => Decorated[shape - 1][topping - 1].Split (' ').Select (n => Decorations[topping - 1] + " (" + n + ")").ToArray ();

		// Fields prefix + heart, house, couple get inactive shapes holding hidden pieces (or shown, faded out).
		static void Shapes (MonoBehaviour scene, string prefix = "", string[] names = null, Func<int, string[]> pieces = null, bool faded = false)
		{
			// The field name always comes from prefix plus ShapeNames[i], while names only
			// overrides the object name; for example, prefix "choco_" and i = 0 set field
			// choco_heart to object "choco_heart".
			for (int i = 0; i < 3; i++) {
				GameObject shape = Prop (names?[i] ?? ShapeNames[i]);
				// Without a pieces delegate the shape has no children; the delegate receives the
				// zero-based shape index.
				foreach (string name in pieces?.Invoke (i) ?? new string[0]) {
					GameObject piece = Prop (name, faded);
					// Faded pieces start at alpha 0 so tests can watch them appear; unfaded ones
					// are fully opaque.
					piece.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, faded ? 0 : 1);
					// Parenting the piece ties it to the shape, so deactivating the shape also
					// hides it in the hierarchy.
					piece.transform.parent = shape.transform;
				}
				// Every shape starts inactive, so ShowsOnly can tell that the scene activated
				// exactly the picked one.
				shape.SetActive (false);
				// GetField returns null for a missing or non-public field, and SetValue then
				// throws a NullReferenceException, so the scene script needs a public field per
				// name.
				scene.GetType ().GetField (prefix + ShapeNames[i]).SetValue (scene, shape);
			}
		}

		// Only the picked shape's field (prefix + heart, house, couple) is active.
		static void ShowsOnly (MonoBehaviour scene, string prefix = "")
		{
			// Game.shape is 1-based and i is zero-based; with Game.shape = 2, only index 1 (house)
			// must be active. activeSelf ignores the parent's state.
			for (int i = 0; i < 3; i++)
				Assert.Equal (i == Game.shape - 1, ((GameObject)scene.GetType ().GetField (prefix + ShapeNames[i]).GetValue (scene)).activeSelf);
		}

		static float Alpha (string name) => Find (name).GetComponent<SpriteRenderer> ().color.a;

		/// <summary>
		/// Only x and y are compared, each rounded to three decimals, so depth changes never fail a
		/// check.
		/// </summary>
		static void At (Vector3 expected, Vector3 actual)
		{
			Assert.Equal (expected.x, actual.x, 3);
			Assert.Equal (expected.y, actual.y, 3);
		}

		// next is offered and loads LoadingScene, which goes on to that build index.
		static void NextGoesTo (string scene, int number)
		{
			// next must be both visible and enabled before NextLoads clicks it.
			Assert.True (Shown ("next") && On ("next"));
			NextLoads ("next", number, scene);
		}

		// Scene 18: the moulds (step 1) and chocolate moulds (step 2) with their see-through pieces.
		static shape_filling ShapeFilling ()
		{
			Load ("shape_filling");
			shape_filling scene = Script<shape_filling> ();
			// The array initializer assigns both scene fields and hands back the same objects, so
			// each layer starts at a fillAmount of 0.
			foreach (GameObject layer in new[] { scene.filling_layer = Obj ("filling_layer", typeof (Image)), scene.choco_layer = Obj ("choco_layer", typeof (Image)) })
				layer.GetComponent<Image> ().fillAmount = 0;
			Shapes (scene, pieces: i => Baked[i], faded: true);
			// Step-2 moulds go into the choco_ fields; each one holds its chocolate parts followed
			// by its stamped parts, all faded.
			Shapes (scene, "choco_", ChocolateMoulds, i => Chocolate[i].Concat (Stamped[i]).ToArray (), faded: true);
			foreach (string hand in new[] { "hand", "hand (1)", "hand (2)", "hand (3)" })
				Prop (hand, false);
			Props ("bg", "rotate sound (1)", "liquid pour (1)", "Clik_1 (1)", "particle 1 (1)", "conveyer-belt (1)", "Hit_03", "Hit_03 (1)", "Hit_03 (2)", "Hit_03 (3))", "CompltPartical");
			Button ("handle_1", scene, "handle_1");
			Button ("handle_2", scene, "handle_2");
			Button ("machine (1)", scene, "machine_2");
			Button ("next", scene, "next", shown: false);
			return scene;
		}

		// Scene 21: the cakes with their hidden decorations, the piping tool and the cake's collider.
		static topping_scene Topping ()
		{
			Load ("topping_scene");
			topping_scene scene = Script<topping_scene> ();
			// Each shape holds the pieces of all three toppings; shape 1 gets 4 + 3 + 3 = 10
			// children. The index is shifted by one because Pieces is 1-based.
			Shapes (scene, pieces: i => Enumerable.Range (1, 3).SelectMany (topping => Pieces (i + 1, topping)).ToArray ());
			Props ("click-blip (1)", "Clik_1 (2)", "Hit_03", "particle 1 (1)", "Spiral_02.1.2 Fairydust", "CompltPartical");
			Prop ("hand-1", false);
			// The piping tool starts at (3, 1) and is the object each topping round drags onto
			// couple_col.
			Prop ("showerr", true, false).transform.position = new Vector3 (3, 1, 0);
			// couple_col carries couple_trigger and is the drop target for the piping tool.
			Prop ("couple_col", false, false).AddComponent<couple_trigger> ();
			for (int i = 0; i < 3; i++)
				Button (Toppings[i], scene, Toppings[i], i == 0);
			Button ("next", scene, "next", shown: false);
			return scene;
		}

		[Fact]
		public void ShapeFillingStep1FillsBakesAndDrainsEachShapeThenNextGoesToTheFreezer ()
		{
			// Each pass reloads the scene, so the fills and alphas start fresh for every shape.
			for (int shape = 1; shape <= 3; shape++) {
				Game.shape = shape;
				Game.step = 1;
				shape_filling scene = ShapeFilling ();
				Player.Frame ();
				ShowsOnly (scene);
				Assert.True (On ("handle_1") && !On ("handle_2"));
				Click ("handle_1");
				Image layer = scene.filling_layer.GetComponent<Image> ();
				Player.Run (2); // the rise has ended, the drain not begun
				// In step 1 the layer rises close to full, between 0.85 and 1.
				Assert.InRange (layer.fillAmount, 0.85f, 1);
				// After 6 seconds in all, the layer has drained below 0.15.
				Player.Run (4);
				Assert.InRange (layer.fillAmount, 0, 0.15f);
				// By then the baked pieces of the picked shape are almost opaque.
				Assert.All (Baked[shape - 1], piece => Assert.InRange (Alpha (piece), 0.85f, 1));
				NextGoesTo ("freez_scene", 19);
			}
		}

		[Fact]
		public void FreezerShowsTheShapeSetsStep2AndOnOffersNextToShapeFilling ()
		{
			for (int shape = 1; shape <= 3; shape++) {
				Game.shape = shape;
				Game.step = 1;
				Load ("freez_scene");
				freez_scene scene = Script<freez_scene> ();
				Shapes (scene);
				Props ("freezerr", "its time to cool down cake in to freezer (1)", "Hit_03", "Clik_1 (1)", "CompltPartical", "particle 1 (1)", "hand-1");
				Button ("On", scene, "on_", true);
				Button ("next", scene, "next", shown: false);
				Player.Frame ();
				ShowsOnly (scene);
				// One frame in the freezer raises Game.step from 1 to 2, so the next shape_filling
				// visit runs step 2.
				Assert.Equal (2, Game.step);
				Click ("On");
				// Clicking On hides the hint and turns the button off, so it cannot be pressed
				// twice.
				Assert.False (Shown ("hand-1") || On ("On"));
				Assert.True (Shown ("next") && On ("next"));
				Click ("next");
				RunUntil ("shape_filling", 0.1f);
			}
		}

		[Fact]
		public void ShapeFillingStep2PoursChocolateMovesEachMouldAndStampsThenNextGoesToTopping ()
		{
			for (int shape = 1; shape <= 3; shape++) {
				Game.shape = shape;
				// Step 2 makes handle_2 the active handle and shows the choco_ moulds.
				Game.step = 2;
				shape_filling scene = ShapeFilling ();
				Player.Frame ();
				ShowsOnly (scene, "choco_");
				Assert.True (On ("handle_2") && !On ("handle_1"));
				Click ("handle_2");
				Image layer = scene.choco_layer.GetComponent<Image> ();
				Player.Run (2); // the rise has ended, the drain not begun
				// The chocolate peaks lower than the step-1 filling, between 0.55 and 0.75.
				Assert.InRange (layer.fillAmount, 0.55f, 0.75f);
				Player.Run (9);
				// After 11 seconds in all, the chocolate layer is empty to three decimals.
				Assert.Equal (0, layer.fillAmount, 3);
				// The picked mould has travelled to its MouldEnds entry.
				At (MouldEnds[shape - 1], Find (ChocolateMoulds[shape - 1]).transform.localPosition);
				Assert.True (On ("machine (1)"));
				Click ("machine (1)");
				// After 5 seconds the stamp has finished, and every stamped part is fully opaque.
				Player.Run (5);
				Assert.All (Stamped[shape - 1], piece => Assert.Equal (1, Alpha (piece)));
				// topping_scene is build index 21.
				NextGoesTo ("topping_scene", 21);
			}
		}

		[Fact]
		public void ToppingThreeRoundsDecorateEachShapeThenNextGoesToDelivery ()
		{
			for (int shape = 1; shape <= 3; shape++) {
				Game.shape = shape;
				topping_scene scene = Topping ();
				Player.Frame ();
				ShowsOnly (scene);
				// The three toppings are applied in order, one round each.
				for (int topping = 1; topping <= 3; topping++) {
					Assert.True (On (Toppings[topping - 1]));
					// next stays off until the third round is done.
					Assert.False (On ("next"));
					Click (Toppings[topping - 1]);
					// The piping tool is dropped on the cake's collider, which starts that round's
					// decoration.
					DragTo ("showerr", "couple_col");
					Player.Run (10);
					Assert.All (Pieces (shape, topping), piece => Assert.True (Shown (piece)));
					// btn_counter reads 1, 2 and then 4: after the third round it is 4, not 3.
					Assert.Equal (topping < 3 ? topping : 4, Game.btn_counter);
				}
				NextGoesTo ("delivery", 20);
			}
		}

		[Fact]
		public void DeliveryDrivesTheCarOffWithTurningTyresSlidesNextInAndGoesToTheLastScene ()
		{
			Load ("delivery");
			delivery scene = Script<delivery> ();
			Props ("-Deliver-Cake-To-Customer", "lets deliver the cake to the customer (1)", "car", "tyer", "tyer (1)", "van (1)", "particle 1 (1)", "CompltPartical");
			Button ("next", scene, "next", true);
			// After 7.1 seconds the car has driven to x 8.66 and next has slid in to (3.99, 2.53).
			Player.Run (7.1f);
			At (new Vector3 (8.66f, 0, 0), Find ("car").transform.localPosition);
			At (new Vector3 (3.99f, 2.53f, 0), Find ("next").transform.localPosition);
			// Each tyre turns by about -100 degrees of z over one second.
			foreach (string tyre in new[] { "tyer", "tyer (1)" }) {
				float z = Find (tyre).transform.eulerAngles.z;
				Player.Run (1);
				Assert.InRange (Find (tyre).transform.eulerAngles.z - z, -101, -99);
			}
			// last_scene is build index 22.
			NextGoesTo ("last_scene", 22);
		}

		[Fact]
		public void LastSceneShowsTheShapeLoopsBlinksAndPraiseAndHomeGoesToMain ()
		{
			// Declared outside the loop so the timing checks below use the scene built on the last
			// pass, for the couple shape.
			last_scene scene = null;
			for (int shape = 1; shape <= 3; shape++) {
				Game.shape = shape;
				Load ("last_scene");
				scene = Script<last_scene> ();
				Shapes (scene);
				scene.close_eyes = Prop ("close_eyes");
				scene.close_eyes2 = Prop ("close_eyes2");
				Props ("celebration", "lets enjoy the party (1)", "Outstanding (1)", "Splendid! (1)");
				Button ("home", scene, "home", true);
				Player.Frame ();
				ShowsOnly (scene);
			}
			// Only the last load's objects remain, so these are the audio sources of the third
			// pass.
			AudioSource outstanding = Find ("Outstanding (1)").GetComponent<AudioSource> (), splendid = Find ("Splendid! (1)").GetComponent<AudioSource> ();
			Player.Run (2.6f);
			// At 2.6 seconds "Outstanding" plays and "Splendid!" has not started.
			Assert.True (outstanding.isPlaying && !splendid.isPlaying);
			outstanding.Stop ();
			// Eight half-second steps, 4 seconds in all: each one flips both closed-eye objects,
			// and the two stay in step.
			for (int blink = 0; blink < 8; blink++) {
				bool closed = scene.close_eyes.activeSelf;
				Player.Run (0.5f);
				Assert.NotEqual (closed, scene.close_eyes.activeSelf);
				Assert.Equal (scene.close_eyes.activeSelf, scene.close_eyes2.activeSelf);
			}
			// At 6.6 seconds both clips are playing, so "Outstanding" has been started again after
			// the Stop above.
			Assert.True (splendid.isPlaying && outstanding.isPlaying);
			Click ("home");
			RunUntil ("Main", 0.1f);
		}

		[Fact]
		public void EscapeLoadsThePreviousBuildIndex ()
		{
			// From topping_scene, build index 21, Escape must reach delivery, which is index 20.
			Game.shape = 1;
			Topping ();
			Player.Frame ();
			Player.Press (KeyCode.Escape);
			RunUntil ("delivery", 0.1f);
		}

		[Fact]
		public void DragFollowsAtTheGrabOffsetSnapsBackAndHoldsPumpsAndTheShowerInTheirStrips ()
		{
			GameObject pump = Prop ("pump");
			pump.transform.position = new Vector3 (2, 1, 0);
			Vector3 released = default;
			pump.AddComponent<Drag> ().ActionUpEvent += () => released = pump.transform.position;
			GameObject spot = Obj ("spot");
			spot.transform.position = new Vector3 (5, 3, 0);
			// The pump is grabbed (0.5, -0.25) away from its centre, yet it is released exactly on
			// the spot, so the drag keeps that offset between pointer and object.
			Player.DragTo (pump, spot, new Vector3 (0.5f, -0.25f, 0));
			Assert.Equal (new Vector3 (5, 3, 0), released);
			// After the release event the pump is back at its start, (2, 1).
			Assert.Equal (new Vector3 (2, 1, 0), pump.transform.position);
			// With the "pumps" tag the release point is held inside a strip: a target of (4, 0) is
			// held at (3.05, -2.99), and (0, -4) at (0.6, -4).
			pump.tag = "pumps";
			foreach ((Vector3 target, Vector3 held) in new[] { (new Vector3 (4, 0, 0), new Vector3 (3.05f, -2.99f, 0)), (new Vector3 (0, -4, 0), new Vector3 (0.6f, -4, 0)) }) {
				spot.transform.position = target;
				Player.DragTo (pump, spot);
				Assert.Equal (held, released);
			}
			// The shower is held at local y -0.64 under its parent and keeps its local x.
			Prop ("click-blip (1)");
			GameObject shower = Prop ("shower");
			shower.transform.parent = Obj ("can").transform;
			// The parent sits at (1, 0, 0) and the shower at local (0, -1), so the shower starts
			// at world (1, -1).
			shower.transform.parent.position = new Vector3 (1, 0, 0);
			shower.transform.localPosition = new Vector3 (0, -1, 0);
			shower.AddComponent<Drag> ().ActionUpEvent += () => released = shower.transform.position;
			spot.transform.position = new Vector3 (1.5f, 0.5f, 0);
			Player.DragTo (shower, spot);
			// The world x follows the spot to 1.5, and the world y is the parent's 0 plus the held
			// local -0.64.
			Assert.Equal (new Vector3 (1.5f, -0.64f, 0), released);
		}

		[Fact]
		public void DemoButtonsSpinTheObjectAboutY ()
		{
			tk2dDemoButtonController spinner = Obj ("spinner").AddComponent<tk2dDemoButtonController> ();
			// Over one second, SpinLeft adds 4 degrees of y, SpinRight takes 4 away and
			// StopSpinning leaves y unchanged.
			foreach ((string method, float speed) in new[] { ("SpinLeft", 4f), ("SpinRight", -4f), ("StopSpinning", 0f) }) {
				Player.Click (Button (method, spinner, method, true));
				float y = spinner.transform.eulerAngles.y;
				Player.Run (1);
				Assert.Equal (y + speed, spinner.transform.eulerAngles.y, 3);
			}
		}

		[Fact]
		public void DemoReloadLoadsTheCurrentSceneAgain ()
		{
			Load ("Main");
			tk2dDemoReloadController reload = Obj ("reload").AddComponent<tk2dDemoReloadController> ();
			Player.Click (Button ("reload-button", reload, "Reload", true));
			Player.Frame ();
			Assert.Equal ("Main", Active);
			// The reload object is gone, which shows Main was loaded again rather than kept.
			Assert.Null (Find ("reload"));
		}
	}
}
