using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Scenes 10 to 13, the cheese factory: cheez_factory, cheez_factory2, cheez_fact_3, cheez_fact_4 and cheez_trigger.
	public class CheeseTests : World
	{
		// A draggable object stands below the colliders it is taken to.
		static void Draggable (string name, bool collider, float x = 0) => Prop (name, true, collider).AddComponent<Drag> ().transform.position = new Vector3 (x, -2, 0);
		/// <summary>
		/// Adds a cheez_trigger to a prop; vector_col and vector_down are built with false here,
		/// and the second-visit test expects ColliderOn for vector_col once the door has opened.
		/// </summary>
		static void Trigger (string name, bool collider) => Prop (name, true, collider).AddComponent<cheez_trigger> ();
		static SpriteRenderer Sprite (string name) => Find (name).GetComponent<SpriteRenderer> ();

		/// <summary>
		/// Assert.Equal with precision 2 rounds both values to two decimals before comparing, so
		/// Near(1.189, 1.186) passes because both round to 1.19, while an actual 1.184 rounds to
		/// 1.18 and fails.
		/// </summary>
		static void Near (double expected, float actual) => Assert.Equal (expected, actual, 2);

		/// <summary>
		/// The pour order; only index 0, milk-bottle3, starts with its collider on.
		/// </summary>
		static readonly string[] Bottles = { "milk-bottle3", "milk-bottle1", "milk-bottle-2" };

		static void BuildCheeseFactory ()
		{
			Load ("cheez_factory");
			cheez_factory script = Script<cheez_factory> ();
			Props ("Cheese_text", "lets make cheese from milk (1)", "click-blip (1)", "fire (1)", "liquid_pouring (1)", "particle1 (1)",
				"Particle System", "Particle System (1)", "CompltPartical", "milklayer", "milklayer1", "bowl", "bg", "hand-1", "hand (4))");
			Hidden ("fire", "hand-1 (1)", "hand-1 (2)", "hand-1 (3)", "hand-1 (4)", "hand-1 (5)");
			// Bottle i stands at x = 3 + 1.5i, so at 3, 4.5 and 6.
			for (int i = 0; i < 3; i++)
				Draggable (Bottles[i], i == 0, 3 + 1.5f * i);
			Trigger ("milk_collider", true);
			Button ("walve", script, "walve", true);
			Button ("Vector-Smart-Object-copy-107", script, "handle1");
			Button ("Vector-Smart-Object-copy-107 (1)", script, "handle2");
			// next starts hidden; the forward tests expect the script to show it and turn it on
			// once the scene's work is done.
			Button ("next", script, "next", shown: false);
		}

		[Fact]
		public void CheeseFactoryPoursThreeBottlesHeatsAndGoesTo11 ()
		{
			BuildCheeseFactory ();
			for (int i = 0; i < 3; i++) {
				DragTo (Bottles[i], "milk_collider");
				// At 1/60 s per frame this is about 276 frames, after which the next bottle's
				// collider must be on.
				Player.Run (4.6f);
				// The third bottle has no bottle after it, so only two of these checks run.
				if (i < 2)
					Assert.True (ColliderOn (Bottles[i + 1]));
			}
			Player.Run (3.5f);
			Near (1.189, At ("milklayer").localScale.y);
			Near (-1.43, At ("bg").position.x);
			Assert.True (Shown ("hand-1 (3)"));
			// The valve is clicked only after all three pours; the fire is expected to be shown
			// within about 3 s.
			Click ("walve");
			Player.Run (3.1f);
			Assert.True (Shown ("fire"));
			Click ("Vector-Smart-Object-copy-107");
			Click ("Vector-Smart-Object-copy-107 (1)");
			Player.Run (6.1f);
			Near (0.7555, At ("milklayer").localScale.y);
			Near (6.38, At ("bowl").position.x);
			Assert.True (Shown ("next") && On ("next"));
			NextLoads ("next", 11, "cheez_factory2");
		}

		[Fact]
		public void CheeseFactoryBottleDraggedOutOfOrderDoesNotPour ()
		{
			BuildCheeseFactory ();
			// milk-bottle1 is dragged while milk-bottle3 is still pouring, which the test treats
			// as out of order.
			DragTo ("milk-bottle3", "milk_collider");
			DragTo ("milk-bottle1", "milk_collider");
			Player.Run (4.6f);
			// After the pour, milk-bottle3 is expected back at x = 3, where the loop in
			// BuildCheeseFactory placed it.
			Near (3, At ("milk-bottle3").position.x);
			// milk-bottle-2 is second after milk-bottle3 in Bottles, and here it is dragged out of
			// turn. The test expects it not to pour, not to tilt, and to keep its collider off.
			DragTo ("milk-bottle-2", "milk_collider");
			Player.Run (1.5f);
			Assert.False (Find ("Particle System").GetComponent<ParticleSystem> ().isPlaying);
			Assert.Equal (0, At ("milk-bottle-2").eulerAngles.z);
			Assert.False (ColliderOn ("milk-bottle-2"));
		}

		[Fact]
		public void CheeseFactory2PutsTheBowlInTheFridgeAndGoesTo12 ()
		{
			Load ("cheez_factory2");
			cheez_factory2 script = Script<cheez_factory2> ();
			Props ("open door (1)", "Clik_1 (1)", "Hit_03", "particle1 (1)", "CompltPartical", "hand-1");
			Hidden ("hand-1 (1)", "hand-1 (2)");
			Draggable ("bowl", false);
			Trigger ("fridge_col", true);
			Button ("open-door", script, "open_door", true);
			Button ("next", script, "next", shown: false);
			Click ("open-door");
			Player.Run (1.1f);
			Near (-2.13, At ("open-door").localPosition.x);
			// The bowl was built with its collider off. Opening the door is expected to switch
			// that collider on and to make On false for open-door until the bowl is in the fridge.
			Assert.True (ColliderOn ("bowl"));
			Assert.False (On ("open-door"));
			DragTo ("bowl", "fridge_col");
			Player.Run (1.1f);
			Near (-1.7, At ("bowl").position.y);
			Assert.True (On ("open-door"));
			Click ("open-door");
			Player.Run (1.1f);
			// Closing the door moves it to x -4.11, from -2.13 when open.
			Near (-4.11, At ("open-door").localPosition.x);
			Assert.True (Shown ("next") && On ("next"));
			NextLoads ("next", 12, "cheez_fact_3");
		}

		[Fact]
		public void CheeseFact3PoursSugarMilkLemonInOrderAndGoesTo13 ()
		{
			Load ("cheez_fact_3");
			cheez_fact_3 script = Script<cheez_fact_3> ();
			Props ("click-blip (1)", "hand-1", "sugarParticle", "drop (1)", "Hit_03", "Hit_03 (1)", "Clik_1 (1)", "bowl", "conveyer-belt (1)",
				"milk_particle", "liquid pour (1)", "milklayer1", "lemon_particle", "lemon-bowl-layer", "particle 1 (1)", "CompltPartical");
			Button ("Vector-Smart-Object (1)", script, "sugar_handle", true);
			Button ("Vector-Smart-Object", script, "milk_handle");
			Button ("Vector-Smart-Object (2)", script, "lemon_handle");
			Button ("next_btn", script, "next", shown: false);
			Click ("Vector-Smart-Object (1)");
			Player.Run (6.1f);
			Near (3.95, At ("bowl").localPosition.x);
			// The lemon handle stays off until the milk step has run, which enforces sugar, milk,
			// lemon.
			Assert.False (On ("Vector-Smart-Object (2)"));
			Click ("Vector-Smart-Object");
			Player.Run (6.1f);
			Near (5.88, At ("bowl").localPosition.x);
			Click ("Vector-Smart-Object (2)");
			Player.Run (4.1f);
			// The lemon handle's expected angle after its tilt, compared to two decimals.
			Near (103.46, At ("Vector-Smart-Object (2)").eulerAngles.z);
			Assert.Equal (1, Sprite ("lemon-bowl-layer").color.a);
			Assert.True (Shown ("next_btn") && On ("next_btn"));
			NextLoads ("next_btn", 13, "cheez_fact_4");
		}

		static void BuildCheeseFact4 ()
		{
			Load ("cheez_fact_4");
			cheez_fact_4 script = Script<cheez_fact_4> ();
			Props ("open door (1)", "logo machine1 (1)", "lemon-bowl-layer", "Clik_1 (1)", "Hit_03", "Hit_03 (1)", "Hit_03 (2)", "bg",
				"cutting machine (1)", "van (1)", "particle1 (1)", "CompltPartical", "hand-1", "pack-chesse");
			Hidden ("hand-1 (1)", "hand-1 (2)", "hand-1 (3)", "hand-1 (4)", "hand-1 (5)", "hand-1 (6)");
			// tyer's Animator starts disabled; the shipping step is expected to enable it.
			Prop ("tyer").GetComponent<Animator> ().enabled = false;
			Draggable ("bowl", false);
			Draggable ("cheezz", true);
			// cheezz starts fully transparent; the machine run is expected to bring its alpha to
			// 1.
			Sprite ("cheezz").color = new Color (1, 1, 1, 0);
			Trigger ("vector_col", false);
			Trigger ("vector_down", false);
			Trigger ("van", true);
			Button ("door", script, "door_open", true);
			Button ("on", script, "on_machine");
			Button ("on_pack", script, "on_pack");
			Button ("handle-2", script, "pack_hndle");
			Button ("next", script, "next", shown: false);
		}

		[Fact]
		public void CheeseFact4MakesPacksAndShipsTheCheeseAndGoesToMixing ()
		{
			BuildCheeseFact4 ();
			Click ("door");
			Player.Run (2.1f);
			Near (-0.21, At ("door").localScale.x);
			DragTo ("bowl", "vector_col");
			// No time is run after this drag, so the bowl's position is checked straight away.
			Near (-5.79, At ("bowl").position.x);
			Click ("door");
			Assert.True (On ("on"));
			Click ("on");
			Player.Run (5.1f);
			Assert.Equal (1, Sprite ("cheezz").color.a);
			Click ("door");
			Player.Run (2.1f);
			DragTo ("cheezz", "vector_down");
			Near (2.41, At ("cheezz").position.x);
			Click ("on_pack");
			Player.Run (1.6f);
			Click ("handle-2");
			Player.Run (5.6f);
			Near (0.65, At ("pack-chesse").localPosition.x);
			// pack-chesse was built without Drag; the script is expected to add one before it can
			// be dragged to the van.
			Assert.NotNull (Find ("pack-chesse").GetComponent<Drag> ());
			DragTo ("pack-chesse", "van");
			Player.Run (6.1f);
			Near (8.17, At ("van").localPosition.x);
			Assert.True (Find ("tyer").GetComponent<Animator> ().enabled);
			Assert.True (Shown ("next") && On ("next"));
			// The last cheese scene leads back to build index 2, Mixing, rather than on to index
			// 14.
			NextLoads ("next", 2, "Mixing");
		}

		// Played again after leaving with the door open and the bowl in: the door opens again and frees the bowl.
		[Fact]
		public void CheeseFact4ASecondVisitOpensTheDoorAndFreesTheBowlAgain ()
		{
			// Each pass rebuilds the scene and repeats the door and bowl steps. The second pass
			// checks that the door again reaches scale x -0.21 and that both colliders are on
			// again.
			for (int visit = 0; visit < 2; visit++) {
				BuildCheeseFact4 ();
				Click ("door");
				Player.Run (2.1f);
				Near (-0.21, At ("door").localScale.x);
				Assert.True (ColliderOn ("bowl") && ColliderOn ("vector_col"));
				DragTo ("bowl", "vector_col");
			}
		}
	}
}
