/*
 * Tests the oil, oil press, cream and salt scenes, each in its own class on a base that loads the
 * scene in its constructor. C# runs the base constructor first, so the scene is loaded before the
 * derived constructor sets its Game flag and builds objects. Each derived constructor fills steps
 * with actions that make one player move and then wait for its animation. Play(n) replays the
 * first n actions, so a test begins right after step n. Each action's wait is what lets the next
 * step find its collider or button already on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Scenes 14 to 17: the scene loaded, and their tests' helpers.
	public abstract class OilCreamSaltScene : World
	{
		/// <summary>
		/// Set by each derived constructor; Play indexes it directly, so a count beyond its length
		/// throws.
		/// </summary>
		protected Action[] steps;

		protected OilCreamSaltScene (string scene)
		{
			Load (scene);
		}

		// Plays the scene's first steps in order.
		protected void Play (int count)
		{
			for (int i = 0; i < count; i++)
				steps[i] ();
		}

		// "name (first)" to "name (last)".
		protected static string[] Numbered (string name, int first, int last)
		{
			// Numbered ("seed", 0, 59) gives 60 names, "seed (0)" to "seed (59)"; with last =
			// first - 1 the array is empty.
			string[] names = new string[last - first + 1];
			for (int i = 0; i < names.Length; i++)
				names[i] = name + " (" + (first + i) + ")";
			return names;
		}

		// A draggable object stands below the colliders it is taken to.
		protected static GameObject Draggable (string name, bool collider = true)
		{
			GameObject go = Prop (name, true, collider);
			// Every draggable starts at (0, -2), below the colliders it is dragged to.
			go.AddComponent<Drag> ().transform.position = new Vector3 (0, -2, 0);
			return go;
		}

		protected static void Trigger<T> (string name, bool collider = true) where T : Component => Prop (name, true, collider).AddComponent<T> ();
		protected static float LocalX (string name) => At (name).localPosition.x;
		protected static float LocalY (string name) => At (name).localPosition.y;
		/// <summary>
		/// Compares after rounding both values to three decimals.
		/// </summary>
		protected static void Near (float expected, float actual) => Assert.Equal (expected, actual, 3);
		protected static float Fill (string name) => Find (name).GetComponent<Image> ().fillAmount;

	}

	// Scene 14, oil_factory: oil_factory.cs, oil_trigger.cs on flowe_collider and bowl_collider.
	public class OilCreamSaltOilFactoryTests : OilCreamSaltScene
	{
		public OilCreamSaltOilFactoryTests () : base ("oil_factory")
		{
			Game.oil_factory = true;
			Build ();
		}

		void Build ()
		{
			Props ("Vector-Smart-Object-copy-188", "lets make oil from sunflower seeds (1)", "cleaning-net", "click5 (1)", "drop (1)", "fan (1)", "Clik_1 (1)", "particle 1 (1)", "Hit_03", "seed_particle", "air_particle", "CompltPartical", "bg", "seeds_bowl", "hand-1");
			Hidden ("hand-1 (1)");
			Hidden (Numbered ("seed", 0, 59));
			Hidden (Numbered ("seed_move", 0, 35));
			for (int i = 1; i <= 10; i++)
				Draggable ("flower" + i);
			Draggable ("basket", false);
			Trigger<oil_trigger> ("flowe_collider");
			Trigger<oil_trigger> ("bowl_collider", false);
			oil_factory factory = Script<oil_factory> ();
			(factory.below_lines = Obj ("below_lines")).SetActive (false);
			(factory.above_lines = Obj ("above_lines")).SetActive (false);
			factory.nuts = new[] { Prop ("nut") };
			Button ("roller", factory, "roller");
			Button ("next", factory, "next", shown: false);
			// Step 1 plants all ten flowers, step 2 makes seven rolls, and step 3 empties the
			// basket into the bowl and waits 24 seconds for the belts.
			steps = new Action[] { () => Plant (10), () => Roll (7), () => { DragTo ("basket", "bowl_collider"); Player.Run (24); } };
		}

		static void Plant (int flowers)
		{
			for (int i = 1; i <= flowers; i++)
				DragTo ("flower" + i, "flowe_collider");
			Player.Run (0.5f);
		}

		static void Roll (int clicks)
		{
			for (int i = 0; i < clicks; i++) {
				Click ("roller");
				// Each roll waits 5.1 seconds, enough for the roller's animation before the next
				// click.
				Player.Run (5.1f);
			}
		}

		[Fact]
		public void TheTenthFlowerOnTheNetEnablesTheRoller ()
		{
			Plant (9);
			Assert.False (On ("roller"));
			DragTo ("flower10", "flowe_collider");
			Player.Run (0.5f);
			Assert.True (On ("roller"));
			// The tenth flower is also reparented under the cleaning net.
			Assert.Equal ("cleaning-net", At ("flower10").parent.name);
		}

		// Played again after leaving at the first roll: the flowers and the rolls count from the start.
		[Fact]
		public void ASecondVisitCountsTheFlowersAndRollsAfresh ()
		{
			Plant (10);
			Roll (1);
			Load ("oil_factory");
			// Loading again and rebuilding stands in for a second visit to the scene in the same
			// game.
			Build ();
			Plant (10);
			Assert.True (On ("roller"));
			Roll (1);
			Assert.True (Shown ("seed (9)") && !Shown ("seed (10)"));
			// seeds_bowl starts at a y scale of 0.3393697 and grows by 0.17 per roll, so one roll
			// gives 0.5093697.
			Near (0.3393697f + 0.17f, At ("seeds_bowl").localScale.y);
		}

		[Fact]
		public void RollerBeforeTheTenthFlowerDoesNothing ()
		{
			Plant (9);
			Roll (1);
			Assert.False (Shown ("seed (0)"));
			// With nine flowers, the roll shows no seed and leaves the roller unturned.
			Assert.Equal (0, At ("roller").eulerAngles.z);
		}

		[Fact]
		public void SixRollsDropTheSeedsAndTheSeventhPansAndArmsTheBasket ()
		{
			Plant (10);
			Roll (6);
			// Each roll shows ten seeds, so six rolls show seed (0) to seed (59).
			Assert.True (Shown ("seed (59)"));
			Near (0.3393697f + 6 * 0.17f, At ("seeds_bowl").localScale.y);
			Assert.False (ColliderOn ("basket"));
			Roll (1);
			// The seventh roll pans the background to local x -0.92 and turns on the basket and
			// bowl colliders.
			Near (-0.92f, LocalX ("bg"));
			Assert.True (ColliderOn ("basket") && ColliderOn ("bowl_collider"));
		}

		[Fact]
		public void BasketOnTheBowlRunsTheBeltsMovesTheSeedsAndEnablesNext ()
		{
			Play (3);
			Near (-45.94f, At ("below_lines").position.x);
			Near (2.7f, At ("above_lines").position.x);
			// The last moving seed has reached local x 14.64 once the belts stop.
			Near (14.64f, LocalX ("seed_move (35)"));
			Assert.True (Shown ("next") && On ("next"));
		}

		[Fact]
		public void NextLoadsOilFactory2 ()
		{
			Play (3);
			NextLoads ("next", 15, "oil_factory_2");
		}
	}

	// Scene 15, oil_factory_2: oil_factory_2.cs, machine_trigger.cs on bowl_trigger and car.
	public class OilCreamSaltOilFactory2Tests : OilCreamSaltScene
	{
		public OilCreamSaltOilFactory2Tests () : base ("oil_factory_2")
		{
			Game.oil_factory = true;
			Props ("rotate sound (1)", "drop (1)", "click-blip (1)", "liquid_pouring (1)", "Clik_1 (1)", "particle 1 (1)", "seed_particle", "seed_particle_2", "Hit_03", "Hit_03 (1)", "Hit_03 (2)", "CompltPartical", "seeds", "bg");
			Hidden (Numbered ("hand-1", 1, 5));
			Hidden ("hand-1", "2nd", "3rd", "liness", "below_lines");
			Draggable ("basket");
			Draggable ("oil-empty-bottle", false);
			Trigger<machine_trigger> ("bowl_trigger");
			Trigger<machine_trigger> ("car");
			oil_factory_2 factory = Script<oil_factory_2> ();
			factory.oil_layer = Prop ("oil_layer");
			factory.oil_layer.AddComponent<Image> ().fillAmount = 0;
			factory.lines = Obj ("lines");
			factory.below_lines = Obj ("lines (1)");
			factory.nuts = new[] { Prop ("nut") };
			Button ("handle", factory, "rotator");
			Button ("vector1", factory, "vector_1");
			Button ("vector2", factory, "vector_2");
			Button ("next", factory, "next", shown: false);
			// Each wait covers the animation of its step; for example, 12.6 seconds for the press
			// and 6 seconds for the oil to fill and drain.
			steps = new Action[] {
				() => { DragTo ("basket", "bowl_trigger"); Player.Run (6.1f); },
				() => { Click ("handle"); Player.Run (12.6f); },
				() => { Click ("vector1"); Player.Run (1.1f); },
				() => { Click ("vector2"); Player.Run (6); },
				() => { DragTo ("oil-empty-bottle", "car"); Player.Run (1.6f); },
			};
		}

		[Fact]
		public void BasketOnTheBowlPoursTheSeedsAndEnablesTheHandle ()
		{
			Play (1);
			// The seeds drop to local y -0.44 and the handle turns on.
			Near (-0.44f, LocalY ("seeds"));
			Assert.True (On ("handle"));
		}

		[Fact]
		public void HandleRunsThePressPansAndEnablesVector1 ()
		{
			Play (2);
			Assert.True (Shown ("liness") && Shown ("below_lines"));
			Near (-4.78f, LocalX ("bg"));
			Assert.True (On ("vector1"));
		}

		[Fact]
		public void Vector1TurnsAndEnablesVector2 ()
		{
			Play (3);
			// vector1 has turned to 205.45 degrees about z.
			Near (205.45f, At ("vector1").eulerAngles.z);
			Assert.True (On ("vector2"));
		}

		[Fact]
		public void Vector2FillsAndDrainsTheOilAndFreesTheBottle ()
		{
			Play (3);
			Click ("vector2");
			Player.Run (2);
			Assert.Equal (1, Fill ("oil_layer"));
			// While the oil is full at 2 seconds the bottle is still locked; it is freed once the
			// oil drains, at 6 seconds.
			Assert.False (ColliderOn ("oil-empty-bottle"));
			Player.Run (4);
			Assert.Equal (0, Fill ("oil_layer"));
			Near (0.99f, At ("oil_layer").localScale.y);
			Assert.True (ColliderOn ("oil-empty-bottle"));
		}

		[Fact]
		public void BottleOnTheCarDrivesItOffAndShowsNext ()
		{
			Play (5);
			// The car has driven to local x 13.91 and next is shown.
			Near (13.91f, LocalX ("car"));
			Assert.True (Shown ("next") && On ("next"));
		}

		[Fact]
		public void NextLoadsMixing ()
		{
			Play (5);
			NextLoads ("next", 2, "Mixing");
		}
	}

	// Scene 16, cream_factory: cream_factory.cs, g_trigger.cs on milk_colider and box.
	public class OilCreamSaltCreamFactoryTests : OilCreamSaltScene
	{
		public OilCreamSaltCreamFactoryTests () : base ("cream_factory")
		{
			Game.cream_factory = true;
			Props ("lets make fresh cream from milk (1)", "liquid pour (1)", "logo machine1 (1)", "click-blip (1)", "sugar powder pouring (1)", "Clik_1 (1)", "Clik_1 (2)", "Truck (1)", "particle 1 (1)", "milk_particle", "Hit_03 (1)", "Hit_03 (2)", "CompltPartical", "cream_text", "hand", "milklayer", "bg", "front", "tyer", "tyer-front", "truck");
			Hidden (Numbered ("hand", 1, 6));
			Draggable ("milk-bottle");
			Draggable ("cap", false);
			Trigger<g_trigger> ("milk_colider");
			Trigger<g_trigger> ("box");
			cream_factory factory = Script<cream_factory> ();
			factory.cream_layer = Prop ("cream-layer");
			factory.cream_layer.AddComponent<Image> ().fillAmount = 0;
			// The machine is both a button and a draggable, with its collider off until the milk
			// has been poured.
			Button ("machine", factory, "machine_anime").AddComponent<Drag> ().GetComponent<BoxCollider> ().enabled = false;
			Button ("Vector-Smart-Object3", factory, "vector_1");
			Button ("Vector-Smart-Object2", factory, "vector_2");
			Button ("next", factory, "next", shown: false);
			// Steps: pour the milk, seat the machine, run it, turn two levers, cap the box, then
			// load the box on the truck.
			steps = new Action[] {
				() => { DragTo ("milk-bottle", "milk_colider"); Player.Run (5.1f); },
				() => { DragTo ("machine", "milk_colider"); Player.Run (1.1f); },
				() => { Click ("machine"); Player.Run (7.1f); },
				() => { Click ("Vector-Smart-Object3"); Player.Run (0.6f); },
				() => { Click ("Vector-Smart-Object2"); Player.Run (4.3f); },
				() => { DragTo ("cap", "box"); Player.Run (4.1f); },
				() => { DragTo ("box", "truck"); Player.Run (2.1f); },
			};
		}

		[Fact]
		public void MilkOnTheColliderPoursAndArmsTheMachine ()
		{
			Play (1);
			// The milk layer's y scale ends at about -1.014.
			Near (-1.014186f, At ("milklayer").localScale.y);
			Assert.True (ColliderOn ("machine") && ColliderOn ("milk_colider"));
		}

		[Fact]
		public void MachineOnTheColliderIsSeatedAndEnabled ()
		{
			Play (2);
			Near (1.64f, LocalY ("machine"));
			Assert.True (On ("machine"));
		}

		[Fact]
		public void MachineClickedRunsPansAndEnablesVectorSmartObject3 ()
		{
			Play (3);
			Near (-2.4f, LocalX ("bg"));
			Assert.True (On ("Vector-Smart-Object3"));
		}

		[Fact]
		public void VectorSmartObject3TurnsAndEnablesVectorSmartObject2 ()
		{
			Play (4);
			Near (59.79f, At ("Vector-Smart-Object3").eulerAngles.z);
			Assert.True (On ("Vector-Smart-Object2"));
		}

		[Fact]
		public void VectorSmartObject2FillsAndDrainsTheCreamAndFreesTheCap ()
		{
			Play (4);
			Click ("Vector-Smart-Object2");
			Player.Run (1);
			// One second after the lever is clicked the cream layer is near full, and 3.3 seconds
			// later it is near empty.
			Assert.InRange (Fill ("cream-layer"), 0.85f, 1);
			Player.Run (3.3f);
			Assert.InRange (Fill ("cream-layer"), 0, 0.11f);
			Near (0.8431292f, At ("cream-layer").localScale.y);
			Assert.True (ColliderOn ("cap"));
		}

		[Fact]
		public void CapOnTheBoxBringsTheTruckAndFreesTheBox ()
		{
			Play (6);
			Near (6.77f, LocalX ("truck"));
			// The cap becomes a child of the box, which gains a Drag once the truck arrives at x
			// 6.77.
			Assert.Equal ("box", At ("cap").parent.name);
			Assert.NotNull (Find ("box").GetComponent<Drag> ());
		}

		[Fact]
		public void BoxOnTheTruckDrivesItOffAndShowsNext ()
		{
			Play (7);
			Near (12.77f, LocalX ("truck"));
			Assert.True (Shown ("next") && On ("next"));
		}

		[Fact]
		public void NextLoadsMixing ()
		{
			Play (7);
			NextLoads ("next", 2, "Mixing");
		}
	}

	// Scene 17, salt_factory: salt_factory.cs, salt_trigger.cs on salt_collider, machine_collider and salt_empty.
	public class OilCreamSaltSaltFactoryTests : OilCreamSaltScene
	{
		public OilCreamSaltSaltFactoryTests () : base ("salt_factory")
		{
			Game.salt_factory = true;
			Build ();
		}

		void Build ()
		{
			Props ("lets crush the salt into small pieces (1)", "mixing-rotate machine (1)", "Clik_1 (1)", "click-blip (1)", "particle 1 (1)", "salt_particle", "Hit_03", "Hit_03 (1)", "Hit_03 (2)", "Hit_03 (3)", "CompltPartical", "Crush-Salt-Into-Small-Pieces", "handd", "bg", "Vector-Smart-Object3", "salt", "front", "tyer", "bus");
			Hidden (Numbered ("hand", 1, 6));
			Hidden ("layer");
			// The salt triggers are given these tags on the spoon and the cap.
			Draggable ("spoon").tag = "spoon";
			Draggable ("cap", false).tag = "cap_salt";
			Trigger<salt_trigger> ("salt_collider");
			Trigger<salt_trigger> ("machine_collider");
			// salt_empty starts without a collider; it turns on only after the machine has crushed
			// the salt.
			Trigger<salt_trigger> ("salt_empty", false);
			salt_factory factory = Script<salt_factory> ();
			Button ("on", factory, "on_machine");
			Button ("next", factory, "next", shown: false);
			steps = new Action[] {
				() => { Scoop (4); Player.Run (4); },
				() => { Click ("on"); Player.Run (6.1f); },
				() => { DragTo ("cap", "salt_empty"); Player.Run (5.1f); },
				() => { DragTo ("salt_empty", "bus"); Player.Run (3.1f); },
			};
		}

		// A scoop from the salt, then the spoon emptied into the machine.
		static void Scoop (int times)
		{
			// Each scoop waits 2.1 seconds at the salt and 1.1 seconds at the machine before the
			// next drag.
			for (int i = 0; i < times; i++) {
				DragTo ("spoon", "salt_collider");
				Player.Run (2.1f);
				DragTo ("spoon", "machine_collider");
				Player.Run (1.1f);
			}
		}

		[Fact]
		public void AScoopFillsTheSpoonAndTheMachineEmptiesIt ()
		{
			DragTo ("spoon", "salt_collider");
			Player.Run (2.1f);
			// Game.spoon_dig is set by the scoop and cleared when the spoon is emptied into the
			// machine.
			Assert.True (Game.spoon_dig);
			DragTo ("spoon", "machine_collider");
			Player.Run (1.1f);
			Assert.False (Game.spoon_dig);
		}

		[Fact]
		public void TheFourthScoopPansAndEnablesOn ()
		{
			Scoop (3);
			Player.Run (4);
			// Three scoops leave on disabled; the fourth pans the background to x -0.43 and turns
			// on on.
			Assert.False (On ("on"));
			Scoop (1);
			Player.Run (4);
			Near (-0.43f, LocalX ("bg"));
			Assert.True (On ("on"));
		}

		// Played again after finishing the scoops: the fourth scoop of this visit enables on.
		[Fact]
		public void ASecondVisitCountsItsOwnFourScoops ()
		{
			Scoop (4);
			Load ("salt_factory");
			Build ();
			// After a fresh load and rebuild, four more scoops again turn on on, so the count
			// restarts.
			Scoop (4);
			Player.Run (4);
			Assert.True (On ("on"));
		}

		[Fact]
		public void OnCrushesTheSaltAndFreesTheJarAndTheCap ()
		{
			Play (2);
			// Crushing ends with the salt at a y scale of about 0.8027, and it frees both the jar
			// and the cap.
			Near (0.8026948f, At ("salt").localScale.y);
			Assert.True (ColliderOn ("salt_empty") && ColliderOn ("cap"));
		}

		[Fact]
		public void CapOnTheJarSeatsItBringsTheBusAndFreesTheJar ()
		{
			Play (3);
			Assert.Equal ("salt_empty", At ("cap").parent.name);
			// The cap is parented to the jar, and the bus arrives at local x 4.78.
			Near (4.78f, LocalX ("bus"));
			Assert.NotNull (Find ("salt_empty").GetComponent<Drag> ());
		}

		[Fact]
		public void JarOnTheBusDrivesItOffAndShowsNext ()
		{
			Play (4);
			// The jar on the bus drives it to local x 12.78, and next is shown.
			Near (12.78f, LocalX ("bus"));
			Assert.True (Shown ("next") && On ("next"));
		}

		[Fact]
		public void NextLoadsMixing ()
		{
			Play (4);
			NextLoads ("next", 2, "Mixing");
		}
	}
}
