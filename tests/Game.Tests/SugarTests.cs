/*
 * Tests for the two sugar scenes; each class rebuilds its scene in the constructor after World's
 * reset. In sugar_factory, four canes are cut, stripped of their eight leaves and stacked, then
 * washed under the shower and dried, with 22 water drops per cane tracked by sprite alpha. In
 * sugar_factory2, the canes are pressed into juice, the handles, levers and rotator run the
 * machine, and three bags are packed and loaded onto the truck. In both scenes only the first
 * cane's collider starts on, and the next cane's comes on once the one before it is done. Each
 * scene ends with next, which goes through LoadingScene to the following scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Scene 5, sugar_factory: sugar_factory.cs, sugarcan_trigger.cs and Drag's leaf tapping.
	public class SugarTests : World
	{
		/// <summary>
		/// The local y at which canes 0 to 3 land when stacked on canTriggerDown after stripping
		/// and on dryDownTrigger after drying.
		/// </summary>
		static readonly float[] CutStack = { -2.6f, -2.8f, -3f, -3.1f }, DryStack = { -2.43f, -2.57f, -2.7f, -2.82f };

		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets this scene after World's
		/// constructor has reset Player and GameManager.
		/// </summary>
		public SugarTests ()
		{
			Build ();
		}

		/// <summary>
		/// A test may call this again to play a second visit, which skips World's reset.
		/// </summary>
		static void Build ()
		{
			Load ("sugar_factory");
			sugar_factory factory = Obj ("GameObject", typeof (AudioSource)).AddComponent<sugar_factory> ();
			// All four sound fields share the one AudioSource on the script's object.
			factory.click_sound = factory.cutting_sound = factory.leave_cutting = factory.ganna_place = factory.GetComponent<AudioSource> ();
			Props ("lets-make-sugar-from-sugarcane", "lets make sugar from sugarcane (1)", "hand-1", "click-blip (1)", "cm", "Hit_03", "Hit_03 (1)", "Hit_03 (2)",
				"bucket", "bg", "dragging object (1)", "shower_particl1", "water (1)", "fan (1)", "dry-part1", "dry-part2", "CompltPartical", "particle 1 (1)", "canTrigger", "cutting-tool");
			for (int i = 1; i <= 8; i++)
				Prop ("hand-1 (" + i + ")", false);
			// Drops 0 to 88 start transparent; the shower makes a cane's drops opaque and the
			// drier clears them again.
			for (int i = 0; i < 89; i++)
				Prop ("water drop (" + i + ")").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			for (int cane = 0; cane < 4; cane++) {
				// Only cane 0 starts with its collider on.
				GameObject stalk = Prop (Cane (cane), true, cane == 0);
				stalk.tag = "ganna";
				// The canes stand at x 2, 3, 4 and 5.
				stalk.transform.position = new Vector3 (2 + cane, -1, 0);
				Prop (cane == 0 ? "dirt" : "dirt (" + cane + ")");
				// The eight leaves hang under their cane, tagged and draggable, with colliders off
				// until the cane is laid on canTrigger.
				foreach (string leaf in Leaves (cane)) {
					GameObject go = Prop (leaf, true, false);
					go.tag = "canLeaves";
					go.AddComponent<Drag> ();
					go.transform.parent = stalk.transform;
				}
			}
			// These triggers and the shower start shown but with their colliders off.
			foreach (string trigger in new[] { "canTriggerDown", "washTrigger", "showerTrigger", "dryTrigger", "dryDownTrigger", "shower" })
				Prop (trigger, true, false);
			// Find reaches cutting-tool and canTrigger, made by Props above, as well as the five
			// new triggers, since a hidden sprite leaves its object active.
			foreach (string trigger in new[] { "cutting-tool", "canTrigger", "canTriggerDown", "washTrigger", "showerTrigger", "dryTrigger", "dryDownTrigger" })
				Find (trigger).AddComponent<sugarcan_trigger> ();
			Find ("cutting-tool").AddComponent<Drag> ();
			Find ("shower").transform.position = new Vector3 (0, 2, 0);
			// Both buttons start disabled, and next also starts hidden.
			Button ("on", factory, "onDryMachine");
			Button ("next", factory, "next", false, false);
			Player.Run (3.5f); // the intro banner comes and goes
		}

		/// <summary>
		/// The method is internal because SugarFactory2Tests names its canes the same way.
		/// </summary>
		internal static string Cane (int cane) => cane == 0 ? "ganna" : "ganna (" + cane + ")";
		/// <summary>
		/// Returns seven side leaves numbered from 7 * cane, plus the top leaf: cane 2 gives "leave
		/// (14)" to "leave (20)" and "top-leave (2)".
		/// </summary>
		static string[] Leaves (int cane)
		{
			string[] leaves = new string[8];
			for (int i = 0; i < 7; i++)
				leaves[i] = "leave (" + (7 * cane + i) + ")";
			leaves[7] = cane == 0 ? "top-leave" : "top-leave (" + cane + ")";
			return leaves;
		}
		static float DropAlpha (int drop) => Find ("water drop (" + drop + ")").GetComponent<SpriteRenderer> ().color.a;
		static bool Draggable (string name) => Find (name).GetComponent<Drag> () != null;

		// Cut, lay on canTrigger, strip the 8 leaves into the bucket, stack on canTriggerDown.
		static void CutStripAndStack (int cane)
		{
			string name = Cane (cane);
			// The tool cuts the cane, which after 2.5 seconds has tipped to -80.02 degrees and
			// become draggable.
			DragTo ("cutting-tool", name);
			Player.Run (2.5f);
			Assert.Equal (-80.02f, Find (name).transform.eulerAngles.z, 2);
			Assert.True (Draggable (name));
			DragTo (name, "canTrigger");
			Player.Run (1.1f);
			// Once the cane is laid on canTrigger, its leaves' colliders come on within 1.1
			// seconds.
			Assert.All (Leaves (cane), leaf => Assert.True (ColliderOn (leaf)));
			foreach (string leaf in Leaves (cane)) {
				Click (leaf);
				// A frame after each click lets the leaf move under the bucket before the next
				// click.
				Player.Frame ();
			}
			Assert.All (Leaves (cane), leaf => Assert.Same (Find ("bucket").transform, Find (leaf).transform.parent));
			Assert.True (Draggable (name) && ColliderOn (name));
			DragTo (name, "canTriggerDown");
			// Once stacked, the cane sits at its CutStack height and loses its Drag.
			Assert.Equal (CutStack[cane], Find (name).transform.localPosition.y);
			Assert.False (Draggable (name));
		}

		[Fact]
		public void EachCaneIsCutStrippedAndStackedThenTheBackgroundSlidesToTheWasher ()
		{
			// "leave (9)" belongs to cane 1 (7 * 1 + 2); clicked before that cane is laid on
			// canTrigger, it stays on its stalk.
			Click ("leave (9)");
			Assert.Same (Find (Cane (1)).transform, Find ("leave (9)").transform.parent);
			for (int cane = 0; cane < 4; cane++) {
				CutStripAndStack (cane);
				// After every cane but the last, the cutting tool is draggable again and the next
				// cane's collider is on.
				Assert.True (cane == 3 || (Draggable ("cutting-tool") && ColliderOn (Cane (cane + 1))));
			}
			// After the fourth cane the background slides to the washer within 3.1 seconds and
			// washTrigger turns on.
			Player.Run (3.1f);
			Assert.Equal (-2.64f, Find ("bg").transform.position.x, 3);
			Assert.True (ColliderOn ("washTrigger"));
		}

		[Fact]
		public void EachCaneIsWashedDriedAndStackedThenNextShows ()
		{
			for (int cane = 0; cane < 4; cane++)
				CutStripAndStack (cane);
			Player.Run (3.1f);
			for (int cane = 0; cane < 4; cane++) {
				string name = Cane (cane);
				// Each cane owns 22 drops: cane 0 is checked at 0 and 22, cane 1 at 23 and 44, and
				// cane 3 at 67 and 88.
				int first = cane == 0 ? 0 : 22 * cane + 1, last = 22 * cane + 22;
				DragTo (name, "washTrigger");
				Player.Run (0.4f);
				// Dragging the shower onto showerTrigger washes the cane; 10.5 seconds later its
				// drops are opaque and GameManager.dryObj holds the cane.
				DragTo ("shower", "showerTrigger");
				Player.Run (10.5f);
				Assert.True (DropAlpha (first) == 1 && DropAlpha (last) == 1);
				Assert.Same (Find (name), Game.dryObj);
				DragTo (name, "dryTrigger");
				// Dropped on dryTrigger, the cane sits at local x 5.46; the "on" button runs the
				// drier, which clears the drops within 8 seconds.
				Assert.Equal (5.46f, Find (name).transform.localPosition.x);
				Click ("on");
				Player.Run (8);
				Assert.True (DropAlpha (first) == 0 && DropAlpha (last) == 0);
				DragTo (name, "dryDownTrigger");
				Assert.Equal (DryStack[cane], Find (name).transform.localPosition.y);
			}
			// After the fourth cane is stacked dry, next is shown and enabled.
			Assert.True (Shown ("next") && On ("next"));
		}

		// Played again after leaving at the first wash: the leaves and the shower count from the start.
		[Fact]
		public void ASecondVisitStripsAndWashesLikeTheFirst ()
		{
			// The second pass calls Build without World's constructor, so the GameManager from the
			// first visit carries over; drops 0 and 22 must still turn opaque.
			for (int visit = 0; visit < 2; visit++) {
				if (visit == 1)
					Build ();
				for (int cane = 0; cane < 4; cane++)
					CutStripAndStack (cane);
				Player.Run (3.1f);
				DragTo (Cane (0), "washTrigger");
				Player.Run (0.4f);
				DragTo ("shower", "showerTrigger");
				Player.Run (10.5f);
				Assert.True (DropAlpha (0) == 1 && DropAlpha (22) == 1);
			}
		}

		[Fact]
		public void NextGoesThroughLoadingSceneToSugarFactory2 ()
		{
			// The button is enabled directly, so next can be tested without playing through the
			// whole scene.
			Find ("next").GetComponent<tk2dButton> ().enabled = true;
			NextLoads ("next", 6, "sugar_factory2");
		}
	}

	// Scene 6, sugar_factory2: sugar_factory2.cs and sugarcan_trigger.cs.
	public class SugarFactory2Tests : World
	{
		/// <summary>
		/// The three bags made by packing, each of which is dragged onto the truck.
		/// </summary>
		static readonly string[] Bags = { "packed-sugar", "packed-sugar (1)", "packed-sugar (2)" };

		public SugarFactory2Tests ()
		{
			Build ();
		}

		/// <summary>
		/// Builds sugar_factory2 with empty juice layers, the hints and fire hidden, four draggable
		/// canes with only cane 0's collider on, and the bags with colliders off, then runs one
		/// frame.
		/// </summary>
		static void Build ()
		{
			Load ("sugar_factory2");
			sugar_factory2 factory = Script<sugar_factory2> ();
			factory.juiceLayer = Obj ("juice-layer", typeof (Image));
			factory.juiceLayer2 = Obj ("juice-layer-2", typeof (Image));
			factory.juiceLayer.GetComponent<Image> ().fillAmount = factory.juiceLayer2.GetComponent<Image> ().fillAmount = 0;
			Props ("hand-1", "logo machine (1)", "Clik_1 (1)", "Hit_03", "Hit_03 (2)", "Hit_03 (3)", "Hit_03 (4)", "Hit_03 (5)", "boltt", "bolttt", "part_thrd", "particle (1)",
				"bg", "click-blip (1)", "juice_pot", "fire (1)", "juice-copy-4", "sugar_layer", "sugarParticle", "suger (1))", "sugar_pack", "sugar_pack (1)", "sugar_pack (2)",
				"Sugar_empty", "Sugar_empty (1)", "Sugar_empty (2)", "cutting machine (1)", "front-tyer", "tyer-back", "Truck (1)", "CompltPartical", "particle 1 (1)");
			for (int i = 1; i <= 11; i++)
				Prop ("hand-1 (" + i + ")", false);
			Prop ("fire", false);
			for (int cane = 0; cane < 4; cane++) {
				GameObject stalk = Prop (SugarTests.Cane (cane), true, cane == 0);
				// Component.tag sets the tag on the cane's object.
				stalk.AddComponent<Drag> ().tag = "ganna";
				stalk.transform.position = new Vector3 (2 + cane, -1, 0);
			}
			foreach (string bag in Bags)
				Prop (bag, true, false).AddComponent<Drag> ().tag = "sugarpack";
			Prop ("jucieCollder").AddComponent<sugarcan_trigger> ();
			Prop ("truck").AddComponent<sugarcan_trigger> ();
			// handle and round are the only buttons created enabled.
			Button ("handle", factory, "handle1", true);
			Button ("round", factory, "round", true);
			// Name and message pairs, read two at a time: "handle (1)" sends "handle2", while the
			// button named "handle2" sends "packHandle".
			string[] buttons = { "handle (1)", "handle2", "handle (2)", "handle3", "handlee1", "handlee1", "handlee2", "handlee2", "rotator", "rotator",
				"handlee3", "handlee3", "on-button", "onMachine", "handle2", "packHandle" };
			for (int i = 0; i < buttons.Length; i += 2)
				Button (buttons[i], factory, buttons[i + 1]);
			Button ("next", factory, "next", false, false);
			Player.Frame ();
		}

		// Steps 2 to 5: the handles (the juice pot fills, the background pans, the round hint shows), round, the levers and the rotator, then on-button.
		static void RunTheMachine ()
		{
			Click ("handle");
			Click ("handle (1)");
			Click ("handle (2)");
			// The three handles fill juice_pot and pan the background within 14 seconds, then show
			// the round hint.
			Player.Run (14);
			Assert.Equal (1.025f, Find ("juice_pot").transform.localScale.y, 3);
			Assert.Equal (-1.45f, Find ("bg").transform.position.x, 3);
			Assert.True (Shown ("hand-1 (4)"));
			Click ("round");
			Player.Run (8.5f);
			Click ("handlee1");
			Click ("handlee2");
			Player.Run (7.5f);
			// Seven and a half seconds after both levers are clicked, handlee1 rests at 91
			// degrees.
			Assert.Equal (91, Find ("handlee1").transform.eulerAngles.z, 2);
			Click ("rotator");
			Player.Run (3.5f);
			Click ("handlee3");
			// This is the longest wait before on-button is clicked.
			Player.Run (30.5f);
			Click ("on-button");
		}

		// The machine, then handle2 three times: the bags are packed and the truck comes.
		static void Pack ()
		{
			RunTheMachine ();
			for (int press = 0; press < 3; press++) {
				Click ("handle2");
				// The first two presses take 5.1 seconds each and the third 17.5, by which time
				// the truck has arrived.
				Player.Run (press < 2 ? 5.1f : 17.5f);
			}
		}

		[Fact]
		public void FourCanesPressedFillTheJuiceAndShowTheHandleHint ()
		{
			// The juice layer's y scale after each of the four canes.
			float[] fills = { 0.4074566f, 0.580207f, 0.7252586f, 0.9247047f };
			for (int cane = 0; cane < 4; cane++) {
				DragTo (SugarTests.Cane (cane), "jucieCollder");
				Player.Run (2.9f);
				// Partway through, the press fills the layer's image; by 10.5 seconds the image is
				// empty again and the layer's scale has grown by one step.
				Assert.True (Find ("juice-layer").GetComponent<Image> ().fillAmount > 0.9f);
				Player.Run (7.6f);
				Assert.Equal (0, Find ("juice-layer").GetComponent<Image> ().fillAmount);
				Assert.Equal (fills[cane], Find ("juice-layer").transform.localScale.y, 4);
				// Each pressed cane turns on the next cane's collider.
				Assert.True (cane == 3 || ColliderOn (SugarTests.Cane (cane + 1)));
			}
			Assert.True (Shown ("hand-1 (1)"));
		}

		[Fact]
		public void HandlesRoundLeversAndRotatorFillTheBagsThenOnArmsThePackHandle ()
		{
			RunTheMachine ();
			// After the machine runs, fire shows, sugar_pack (2) is filled, handle2 is enabled
			// with its hint, and on-button is disabled.
			Assert.True (Shown ("fire"));
			Assert.Equal (0.4006094f, Find ("sugar_pack (2)").transform.localScale.y, 4);
			Assert.True (On ("handle2") && Shown ("hand-1 (10)"));
			Assert.False (On ("on-button"));
		}

		[Fact]
		public void ThreePacksBringTheTruckAndLoadingTheBagsSendsItOff ()
		{
			Pack ();
			// The truck has arrived with its front tyre's animator off.
			Assert.Equal (18.99f, Find ("truck").transform.localPosition.x, 3);
			Assert.False (Find ("front-tyer").GetComponent<Animator> ().enabled);
			foreach (string bag in Bags) {
				Assert.True (ColliderOn (bag));
				DragTo (bag, "truck");
				// Each bag is gone from the scene once it reaches the truck.
				Assert.Null (Find (bag));
			}
			Player.Run (1.1f);
			// 1.1 seconds after the third bag, the truck moves on, sugarFactory is set, and next
			// is shown and enabled.
			Assert.Equal (22.99f, Find ("truck").transform.localPosition.x, 3);
			Assert.True (Game.sugarFactory && On ("next") && Shown ("next"));
		}

		// Played again after loading the truck: it leaves with this visit's three bags.
		[Fact]
		public void ASecondVisitNeedsItsOwnThreeBags ()
		{
			// Build runs again without World's constructor, so the GameManager from the first
			// visit carries over.
			for (int visit = 0; visit < 2; visit++) {
				if (visit == 1)
					Build ();
				Pack ();
				foreach (string bag in Bags)
					DragTo (bag, "truck");
				Player.Run (1.1f);
				Assert.Equal (22.99f, Find ("truck").transform.localPosition.x, 3);
			}
		}

		[Fact]
		public void NextGoesThroughLoadingSceneToMixing ()
		{
			// LoadingScene number 2 leads back to Mixing, where the sugarFactory flag brings the
			// sugar pack in.
			Find ("next").GetComponent<tk2dButton> ().enabled = true;
			NextLoads ("next", 2, "Mixing");
		}
	}
}
