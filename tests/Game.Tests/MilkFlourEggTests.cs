/*
 * Tests the milk, flour and egg scenes, building each scene's objects from a sceneLoaded handler.
 * Scenes reached through a next button or LoadingScene are therefore built the same way as scenes
 * loaded directly. The handler is added in the constructor, and the fields eggScene and flour keep
 * scripts for later assertions. Each test loads a scene, moves time on with Player.Run and drives
 * drags and clicks, then checks colliders, hints, positions and the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	// Scenes 3 milkFactory, 4 milk_factory2, 7 flour_factory, 8 egg_scene and 9 egg_scene_2.
	public class MilkFlourEggTests : World
	{
		/// <summary>
		/// Set only when egg_scene or flour_factory loads, so they are null before then.
		/// </summary>
		egg_scene eggScene;
		flour_factory flour;

		public MilkFlourEggTests ()
		{
			// Runs on every scene load and matches scene names exactly; other scenes, such as
			// Mixing or LoadingScene, get no objects.
			SceneManager.sceneLoaded += (scene, mode) => {
				if (scene.name == "milkFactory")
					MilkFactory ();
				if (scene.name == "milk_factory2")
					MilkFactory2 ();
				if (scene.name == "flour_factory")
					FlourFactory ();
				if (scene.name == "egg_scene")
					EggScene ();
				if (scene.name == "egg_scene_2")
					EggScene2 ();
			};
		}

		static GameObject Draggable (string name, bool collider, float x = 0, float y = 0)
		{
			GameObject go = Prop (name, true, collider);
			go.AddComponent<Drag> ();
			go.transform.position = new Vector3 (x, y, 0);
			return go;
		}

		/// <summary>
		/// Returns the object it was given so it can be assigned and deactivated in one expression.
		/// </summary>
		static GameObject Inactive (GameObject go)
		{
			go.SetActive (false);
			return go;
		}

		static void MilkFactory ()
		{
			milkFactory script = Script<milkFactory> ();
			Props ("Vector-Smart-Object11", "its time to get fresh milk from cow (1)", "wooden cart (1)", "clouds", "cart", "tyre1", "tyre2", "tyre3", "tyre4",
				"open door (1)", "cow_bell", "cow_sound", "bg", "CompltPartical", "particle 1 (1)");
			// The cow starts at (-8, -1); the door test expects it to end at local (7.33, -2.07).
			Prop ("cow").transform.position = new Vector3 (-8, -1, 0);
			Hidden ("hand-1");
			Button ("door", script, "doorOpen");
			Button ("next", script, "next", shown: false);
		}

		static void MilkFactory2 ()
		{
			milk_factory2 script = Script<milk_factory2> ();
			Props ("moving machine (1)", "milk_machine", "truck", "Truck (1)", "tyer", "tyer2", "Clik_1 (1)", "Hit_03", "CompltPartical", "particle 1 (1)");
			Hidden ("hand-1");
			// The drop target sits at (2, -1), away from the pieces' start column at x 5.
			Prop ("downTrigger").AddComponent<down_trigger> ().transform.position = new Vector3 (2, -1, 0);
			for (int i = 1; i <= 4; i++)
				Draggable ("right" + i, false, 5, i);
			Button ("next", script, "next", shown: false);
		}

		void FlourFactory ()
		{
			flour = Script<flour_factory> ();
			Props ("flourrr", "lets make flour from wheat (1)", "hand-1", "click-blip", "cutting", "Gud", "dragging object", "cleaning-net", "Clik_1", "Hit_03",
				"popup (6)", "wheat-seeds", "weat falling", "bg", "click-blip (1)", "mixing-rotate machine", "Vector-Smart-Object5", "drop", "wheat_particle",
				"Particle System", "packing-flour-front-layer", "Hit_03 (1)", "tyer", "van", "Hit_03 (2)", "particle 1 (1)", "CompltPartical");
			Prop ("wheat_collider").transform.position = new Vector3 (-5, -2, 0);
			for (int i = 1; i <= 5; i++)
				Hidden ("hand-1 (" + i + ")");
			// Builds wheat (5) to wheat (39), 35 objects; each roll shows wheat (9 + 5 × roll
			// index).
			for (int i = 5; i < 40; i++)
				Hidden ("wheat (" + i + ")");
			Draggable ("wheat-cutting-tool", true, 2, 2).AddComponent<wheat_trigger> ();
			// Seven stalks stand at (-4, 0) to (-4, 6), and all of them must reach netcollider
			// before the roller turns on.
			for (int i = 0; i < 7; i++)
				Draggable ("cuting-wheat (" + i + ")", false, -4, i);
			Prop ("netcollider", true, false).AddComponent<wheat_trigger> ();
			Prop ("machineTrigger").AddComponent<wheat_trigger> ();
			Prop ("bus").AddComponent<wheat_trigger> ();
			Draggable ("bucket", false, 3, -2);
			flour.flourPack = Draggable ("Group-4-copy-22", false, -3, -2);
			flour.next_btn = Button ("next_btn", flour, "next", shown: false);
			Button ("roller", flour, "roller");
			Button ("on", flour, "machineOn", enabled: true);
		}

		void EggScene ()
		{
			eggScene = Script<egg_scene> ();
			Props ("Vector-Smart-Objecttt", "its time to collect eggs from poultry farm (1)", "Hit_03", "Clik_1 (1)", "bg", "CompltPartical", "particle 1 (1)");
			Hidden ("hand-1", "open-door", "egg");
			Button ("door", eggScene, "openDoor", enabled: true);
			eggScene.doorHen = Inactive (Prop ("doorhen"));
			eggScene.layingHen = Inactive (Prop ("laying-hen"));
			// next_btn starts inactive, and the door-open test waits for the scene to activate it.
			eggScene.next_btn = Inactive (Button ("next_btn", eggScene, "next", enabled: true));
		}

		static void EggScene2 ()
		{
			Script<egg_scene2> ();
			Props ("chicks sound (1)", "entity_000", "entity_000 (1)", "entity_000 (2)", "henfront", "Hit_03", "Clik_1 (1)", "hen (1))");
			Hidden ("hand-1");
			// The egg drop target sits at (0, -3); the hen starts at (3, 0).
			Prop ("down_trigger", true, false).AddComponent<egg_trigger> ().transform.position = new Vector3 (0, -3, 0);
			Draggable ("hen", false, 3, 0);
		}

		[Fact]
		public void MilkFactoryCartComesInThenDoorAndHintOpen ()
		{
			Load ("milkFactory");
			// The door turns on between 6.4 and 6.6 seconds, together with the hint.
			Player.Run (6.4f);
			Assert.False (On ("door"));
			Assert.False (Shown ("hand-1"));
			Player.Run (0.2f);
			Assert.True (On ("door"));
			Assert.True (Shown ("hand-1"));
			// Exact float equality on the fourth tyre's final angle.
			Assert.Equal (203.3f, Find ("tyre4").transform.eulerAngles.z);
		}

		[Fact]
		public void MilkFactoryDoorWalksTheCowOutThenNextGoesToMilkFactory2 ()
		{
			Load ("milkFactory");
			Player.Run (6.6f);
			Click ("door");
			Assert.False (Shown ("hand-1"));
			// At 25.9 seconds the cow has stopped with its Animator off; next appears by 26.2.
			Player.Run (19.3f);
			Assert.False (Find ("cow").GetComponent<Animator> ().enabled);
			Assert.Equal (new Vector3 (7.33f, -2.07f, 0), Local ("cow"));
			Assert.False (On ("next"));
			Player.Run (0.3f);
			Assert.True (On ("next") && Shown ("next"));
			NextLoads ("next", 4, "milk_factory2");
		}

		[Fact]
		public void MilkFactory2MachineComesInThenRight1AndHintOpenAndTheTruckStops ()
		{
			Load ("milk_factory2");
			Player.Run (4.9f);
			Assert.False (ColliderOn ("right1") || Shown ("hand-1"));
			Player.Run (0.2f);
			// Between 4.9 and 5.1 seconds the first piece's collider and the hint turn on.
			Assert.True (ColliderOn ("right1") && Shown ("hand-1"));
			Assert.Equal (new Vector3 (-.52f, -2.25f, 0), Find ("milk_machine").transform.position);
			Assert.True (Find ("tyer").GetComponent<Animator> ().enabled);
			Player.Run (7);
			// By 12.1 seconds the truck has stopped and both tyre Animators are off.
			Assert.Equal (new Vector3 (.94f, .01f, 0), Find ("truck").transform.position);
			Assert.False (Find ("tyer").GetComponent<Animator> ().enabled || Find ("tyer2").GetComponent<Animator> ().enabled);
		}

		[Fact]
		public void MilkFactory2PiecesSnapInOrderThenNextGoesToMixing ()
		{
			// The local positions where right1 to right4 come to rest, in drop order.
			Vector3[] spots = { new Vector3 (2.075767f, -0.9376233f, 0), new Vector3 (1.931f, -1.137f, 0), new Vector3 (1.66f, -1.302f, 0), new Vector3 (1.441f, -1.216f, 0) };
			Load ("milk_factory2");
			Player.Run (5.1f);
			for (int i = 1; i <= 4; i++) {
				Assert.False (On ("next"));
				DragTo ("right" + i, "downTrigger");
				Player.Run (1.1f);
				Assert.Equal (spots[i - 1], Local ("right" + i));
				// A placed piece loses its Drag, so it cannot be moved again, and the next piece's
				// collider turns on.
				Assert.Null (Find ("right" + i).GetComponent<Drag> ());
				if (i < 4)
					Assert.True (ColliderOn ("right" + (i + 1)));
			}
			Assert.True (On ("next") && Shown ("next"));
			Assert.False (Shown ("hand-1"));
			// Mixing is build index 2.
			NextLoads ("next", 2, "Mixing");
		}

		[Fact]
		public void MilkFactory2Right2BeforeRight1DoesNothing ()
		{
			Load ("milk_factory2");
			Player.Run (5.1f);
			DragTo ("right2", "downTrigger");
			Player.Run (1);
			// Dropped out of order, right2 stays at its start, (5, 2), keeps its Drag and does not
			// advance the chain.
			Assert.Equal (new Vector3 (5, 2, 0), Local ("right2"));
			Assert.NotNull (Find ("right2").GetComponent<Drag> ());
			Assert.False (ColliderOn ("right3"));
			DragTo ("right1", "downTrigger");
			Player.Run (1.1f);
			// Once right1 lands, only right2 becomes droppable, not right3.
			Assert.True (ColliderOn ("right2"));
			Assert.False (ColliderOn ("right3"));
		}

		[Fact]
		public void FlourFactoryWheatToFlourPackOnTheBusThenNextGoesToMixing ()
		{
			Load ("flour_factory");
			Player.Run (3.6f);
			DragTo ("wheat-cutting-tool", "wheat_collider");
			Assert.False (Shown ("hand-1"));
			// 10.1 seconds after the cut, the second hint shows.
			Player.Run (10.1f);
			Assert.True (Shown ("hand-1 (1)"));
			for (int i = 0; i < 7; i++) {
				Assert.False (On ("roller"));
				DragTo ("cuting-wheat (" + i + ")", "netcollider");
			}
			Assert.True (On ("roller"));
			// The seventh stalk turns the roller on and the net's collider off.
			Assert.False (ColliderOn ("netcollider"));
			for (int i = 0; i < 7; i++) {
				Click ("roller");
				Player.Run (2);
				// For roll i, wheat (9 + 5i) shows but wheat (10 + 5i) does not; for example, i =
				// 0 shows wheat (9), and i = 6 shows wheat (39).
				Assert.True (Shown ("wheat (" + (9 + 5 * i) + ")"));
				Assert.True (i == 6 || !Shown ("wheat (" + (10 + 5 * i) + ")"));
			}
			// An eighth click sends the roller to local x 31 and turns it off, and the third hint
			// shows.
			Click ("roller");
			Player.Run (8.6f);
			Assert.False (On ("roller"));
			Assert.Equal (31, Local ("roller").x);
			Assert.True (Shown ("hand-1 (3)"));
			Click ("on");
			Assert.True (ColliderOn ("bucket"));
			DragTo ("bucket", "machineTrigger");
			Player.Run (15.1f);
			// After 15.1 seconds of filling, the pack's front layer has grown to a y scale of
			// 1.079 and the pack's collider is on.
			Assert.Equal (1.079f, Find ("packing-flour-front-layer").transform.localScale.y);
			Assert.True (flour.flourPack.GetComponent<BoxCollider> ().enabled);
			DragTo ("Group-4-copy-22", "bus");
			Assert.False (flour.flourPack.activeSelf);
			Assert.True (On ("next_btn") && Shown ("next_btn"));
			Click ("next_btn");
			// Game.flourFactory is set as soon as next_btn is clicked, before the scene changes.
			Assert.True (Game.flourFactory);
			RunUntil ("LoadingScene", 1);
			Assert.Equal (2, LoadingScene.SceneNumber);
			RunUntil ("Mixing", 1);
		}

		// The stalks cut and laid on the net, ready for the roller.
		static void Stalks ()
		{
			Player.Run (3.6f);
			DragTo ("wheat-cutting-tool", "wheat_collider");
			Player.Run (10.1f);
			for (int i = 0; i < 7; i++)
				DragTo ("cuting-wheat (" + i + ")", "netcollider");
		}

		[Fact]
		public void FlourFactoryRollerTappedTwiceAtOnceDropsOneBatch ()
		{
			Load ("flour_factory");
			Stalks ();
			Click ("roller");
			Click ("roller");
			Player.Run (2);
			Assert.True (Shown ("wheat (9)") && !Shown ("wheat (10)"));
			Assert.True (On ("roller"));
		}

		// Played again after leaving at the first roll: the stalks and the rolls count from the start.
		[Fact]
		public void FlourFactoryASecondVisitCountsTheStalksAndRollsAfresh ()
		{
			// Two visits in one test; the second still shows only wheat (9) after one roll, and
			// the seeds at the same scale, so the counts start over.
			for (int visit = 0; visit < 2; visit++) {
				Load ("flour_factory");
				Stalks ();
				Assert.True (On ("roller"));
				Click ("roller");
				Player.Run (4.5f);
				Assert.True (Shown ("wheat (9)") && !Shown ("wheat (10)"));
				Assert.Equal (0.5469737f, Find ("wheat-seeds").transform.localScale.y, 3);
			}
		}

		[Fact]
		public void EggSceneFirstVisitDoorZoomsInAndLoadsEggScene2 ()
		{
			Load ("egg_scene");
			Player.Frame ();
			Assert.True (Shown ("hand-1"));
			Click ("door");
			Assert.True (Game.doorOpen);
			// Clicking the door sets Game.doorOpen, shows the open door and hides the hint.
			Assert.True (Shown ("open-door") && !Shown ("hand-1"));
			Player.Run (2.5f);
			// After 2.5 seconds the background has zoomed to an x scale between 2.2 and 2.6, but
			// the scene has not changed yet.
			Assert.InRange (Find ("bg").transform.localScale.x, 2.2f, 2.6f);
			Assert.Equal ("egg_scene", Active);
			RunUntil ("egg_scene_2", 1);
		}

		[Fact]
		public void EggScene2HenOnDownTriggerAfter2sGoesToLoadingScene8 ()
		{
			Load ("egg_scene_2");
			Player.Run (2.1f);
			// At 2.1 seconds the hen and its target are live, and the hint is animated by an
			// iTween.
			Assert.True (ColliderOn ("hen") && ColliderOn ("down_trigger") && Shown ("hand-1"));
			Assert.NotNull (Find ("hand-1").GetComponent<iTween> ());
			DragTo ("hen", "down_trigger");
			// The drop removes the hint's iTween and hides the hint.
			Assert.Null (Find ("hand-1").GetComponent<iTween> ());
			Assert.False (Shown ("hand-1"));
			Player.Run (4.9f);
			Assert.Equal ("egg_scene_2", Active);
			// 4.9 seconds later the hen has been lowered to about y -4.1 and the scene is still
			// egg_scene_2.
			Assert.InRange (Find ("hen").transform.position.y, -4.12f, -4.05f);
			RunUntil ("LoadingScene", 1);
			// LoadingScene is given build index 8, which is egg_scene.
			Assert.Equal (8, LoadingScene.SceneNumber);
			RunUntil ("egg_scene", 1);
		}

		[Fact]
		public void EggScene2HenDroppedBefore2sDoesNothing ()
		{
			Load ("egg_scene_2");
			Player.Run (1);
			DragTo ("hen", "down_trigger");
			// A drop before 2 seconds leaves the hen at its start, (3, 0), with its Drag kept; the
			// scene never leaves.
			Assert.Equal (new Vector3 (3, 0, 0), Find ("hen").transform.position);
			Player.Run (7);
			Assert.Equal ("egg_scene_2", Active);
			Assert.NotNull (Find ("hen").GetComponent<Drag> ());
			Assert.True (Shown ("hand-1"));
		}

		[Fact]
		public void EggSceneBackWithTheDoorOpenLaysTheEggThenNextGoesToMixing ()
		{
			// With the door already open, the scene starts with the door hen shown and no hint;
			// next appears between 16.5 and 17.5 seconds.
			Game.doorOpen = true;
			Load ("egg_scene");
			Player.Frame ();
			Assert.True (eggScene.doorHen.activeSelf && Shown ("open-door") && !Shown ("hand-1"));
			Player.Run (16.5f);
			Assert.False (eggScene.next_btn.activeSelf);
			Player.Run (1);
			Assert.True (eggScene.next_btn.activeSelf && Shown ("egg"));
			NextLoads ("next_btn", 2, "Mixing");
		}
	}
}
