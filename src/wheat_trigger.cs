/*
 * Scripts a wheat-to-flour sequence with one trigger script placed on several objects, each acting
 * only by its own name. The cutting tool meeting wheat_collider plays a timed cutting animation,
 * then enables the seven stalk colliders and netcollider; netcollider snaps each stalk into place
 * and, at seven, enables the roller button. machineTrigger meeting the bucket runs the pouring and
 * filling animation, then enables the flour pack's collider; the bus meeting Group-4-copy-22
 * drives off and shows next_btn. Hand hints are hidden and shown to guide each stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wheat_trigger : MonoBehaviour {

	/// <summary>
	/// Counted by the net collider for each visit.
	/// </summary>
	int wheatCounter=0;
	/// <summary>
	/// Because this returns IEnumerator, Unity runs each trigger entry as a coroutine, so the waits
	/// below pause only this sequence and other triggers keep firing meanwhile.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		// The branch is chosen by this object's own name, then by the name of the collider that
		// entered.
		if (transform.gameObject.name == "wheat-cutting-tool") {
			if (col.gameObject.name == "wheat_collider") {
				play_sound ("cutting",1);
				action_particle ("Gud",1);
				iTween.Stop (GameObject.Find ("hand-1"));
				GameObject.Find ("hand-1").GetComponent<SpriteRenderer>().enabled = false;
				Debug.Log ("col...");
				// The tool is snapped to a fixed spot and loses its Drag, so it can no longer be
				// dragged; it then swings between local x -5.63 and -6.43, one second each way.
				gameObject.transform.localPosition = new Vector2 (-5.63f, -2.3f);
				Destroy (gameObject.GetComponent<Drag> ());
				iTween.MoveTo (gameObject , iTween.Hash ("x", -6.43, "time", 1.0f, "easetype", iTween.EaseType.linear, "looptype", "pingpong", "islocal", true));
				yield return new WaitForSeconds (1);
				// The loop builds the names cuting-wheat (0) to (6); at 0.5 s apart, each pass
				// over the seven stalks takes 3.5 s, so with the three 1 s waits the cutting lasts
				// about 10 s.
				for (int i = 0; i < 7; i++) {
					yield return new WaitForSeconds (0.5f);
					iTween.RotateTo (GameObject.Find ("cuting-wheat ("+i+")"), iTween.Hash ("z", 58.2, "easetype", iTween.EaseType.linear));
				}
				yield return new WaitForSeconds (1);
				for (int i = 0; i < 7; i++) {
					yield return new WaitForSeconds (0.5f);
					iTween.RotateTo (GameObject.Find ("cuting-wheat ("+i+")"), iTween.Hash ("z",  -24.8, "easetype", iTween.EaseType.linear));
				}
				yield return new WaitForSeconds (1);
				// Stops the ping-pong swing before the tool is placed at its resting spot.
				iTween.Stop (gameObject);
				gameObject.transform.localPosition = new Vector2 (-0.64f, -2.88f);
				play_sound ("cutting",0);
				for (int i = 0; i < 7; i++) {
					// Stalk colliders are enabled only now, so stalks cannot reach netcollider
					// before the cutting ends.
					GameObject.Find ("cuting-wheat ("+i+")").GetComponent<BoxCollider> ().enabled = true;
				}
				GameObject.Find ("netcollider").GetComponent<BoxCollider> ().enabled = true;
				play_sound ("dragging object",1);
				iTween.MoveTo (GameObject.Find ("cleaning-net"), iTween.Hash ("x", -2.08f, "easetype", iTween.EaseType.linear, "time", 1f, "islocal", true));
				iTween.MoveTo (GameObject.Find ("roller"), iTween.Hash ("x", -0.01999998, "easetype", iTween.EaseType.linear,"time",1f,"islocal",true));
				GameObject.Find ("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = true;
				iTween.MoveTo (GameObject.Find ("hand-1 (1)"), iTween.Hash("x",-2.45f, "y", 0.65f, "easetype", iTween.EaseType.linear,"time",1f,"islocal",true,"looptype","pingpong"));
			}
		} else if (transform.gameObject.name == "netcollider") {
			// The checks are separate ifs, but each stalk has a distinct name, so at most one
			// matches per entry; each stalk gets its own resting spot and loses its Drag.
			if (col.gameObject.name == "cuting-wheat (0)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-2.8f, 0.25f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			} if (col.gameObject.name == "cuting-wheat (1)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-3.02f, 0.06f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			} if (col.gameObject.name == "cuting-wheat (2)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-3.46f, 0.27f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			} if (col.gameObject.name == "cuting-wheat (3)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-3.65f, 0.15f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			} if (col.gameObject.name == "cuting-wheat (4)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-4.39f, 0.17f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			} if (col.gameObject.name == "cuting-wheat (5)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-3.55f, 0.24f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			} if (col.gameObject.name == "cuting-wheat (6)") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03",1);
				wheatCounter++;
				col.gameObject.transform.localPosition = new Vector2 (-3.48f,  -0.19f);
				Destroy (col.gameObject.GetComponent<Drag> ());
			}
			// Equality means this runs on the entry that brings the count to seven; disabling
			// netcollider then stops further entries.
			if (wheatCounter == 7) {
				play_sound ("dragging object",1);
				GameObject.Find ("netcollider").GetComponent<BoxCollider> ().enabled = false;
				// Enabling the roller's button hands control to the next stage, with hint hand-1
				// (2) pointing to it.
				GameObject.Find ("roller").GetComponent<tk2dButton> ().enabled = true;
				iTween.Stop (GameObject.Find ("hand-1 (1)"));
				GameObject.Find ("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = true;
			}
		} else if (transform.gameObject.name == "machineTrigger") {
			if (col.gameObject.name == "bucket") {
				play_sound ("drop",1);
				iTween.Stop (GameObject.Find ("hand-1 (4)"));
				GameObject.Find ("hand-1 (4)").GetComponent<SpriteRenderer>().enabled = false;
				// The bucket is snapped above the machine, loses its Drag, and tilts to -47.15
				// over 2 s, matching the 2 s wait that follows.
				col.gameObject.transform.localPosition = new Vector2 (-0.01f, 2.36f);
				Destroy (col.gameObject.GetComponent<Drag> ());
				iTween.RotateTo (col.gameObject, iTween.Hash ("z", -47.15, "easetype", iTween.EaseType.linear, "time", 2));
				yield return new WaitForSeconds (2);
				GameObject.Find ("wheat_particle").GetComponent<ParticleSystem> ().Play ();
				yield return new WaitForSeconds (1);
				// Seeds and flour layer scale over 7 s, matching the 7 s wait below, so both reach
				// full size before cleanup.
				iTween.ScaleTo (GameObject.Find ("wheat-seeds"), iTween.Hash ("y", 0.4369737f, "easetype", iTween.EaseType.linear, "time", 7f, "islocal", true));
				GameObject.Find ("Particle System").GetComponent<ParticleSystem> ().Play ();
				play_sound ("weat falling",1);
				iTween.ScaleTo (GameObject.Find ("packing-flour-front-layer"), iTween.Hash ("y", 1.079f, "easetype", iTween.EaseType.linear, "time", 7f, "islocal", true));
				yield return new WaitForSeconds (7);
				play_sound ("drop",0);
				action_particle ("Hit_03 (1)",1);
				GameObject.Find ("wheat_particle").GetComponent<ParticleSystem> ().Stop ();
				// Disabling this trigger prevents the bucket from starting the sequence again once
				// it is moved back.
				GameObject.Find ("machineTrigger").GetComponent<BoxCollider> ().enabled = false;
				iTween.RotateTo (col.gameObject, iTween.Hash ("z", 0, "easetype", iTween.EaseType.linear, "time", 1));
				// The bucket is turned back upright over 1 s and moved to its final spot.
				col.gameObject.transform.localPosition = new Vector2 (-2.03f, -1.88f);
				yield return new WaitForSeconds (1);
				GameObject.Find ("Particle System").GetComponent<ParticleSystem> ().Stop ();
				play_sound ("weat falling",0);
				iTween.Stop (GameObject.Find ("Vector-Smart-Object5"));
				// The background, the pack and the bus move together over 3 to 4 s; the 4 s wait
				// covers the longest of these.
				iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x", -4.81, "easetype", iTween.EaseType.linear, "time", 4f, "islocal", true));
				iTween.MoveTo (GameObject.Find ("Group-4-copy-22"), iTween.Hash ("x", 6.91, "easetype", iTween.EaseType.linear, "time", 4f, "islocal", true));
				iTween.MoveTo (GameObject.Find ("bus"), iTween.Hash ("x", 10.73, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
				iTween.RotateTo (GameObject.Find ("tyer"), iTween.Hash ("z", 230, "easetype", iTween.EaseType.linear, "time", 3.0f));
				play_sound ("van",1);
				play_sound ("mixing-rotate machine",0);
				yield return new WaitForSeconds (4);
				// The flour pack is reached through the flour_factory component on the object
				// named GameObject; enabling its collider lets the pack be used in the bus stage.
				GameObject.Find ("GameObject").GetComponent<flour_factory> ().flourPack.GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("hand-1 (5)").GetComponent<SpriteRenderer> ().enabled = true;
				iTween.MoveTo (GameObject.Find ("hand-1 (5)"), iTween.Hash ("x", 9.15f, "y", 0.63f, "easetype", iTween.EaseType.linear, "time", 1f, "looptype", "loop", "islocal", true));
			}
		} else if (transform.gameObject.name == "bus") {
			// When the pack reaches the bus, it is hidden, the bus drives on to local x 24.79, and
			// next_btn is shown and made clickable.
			if (col.gameObject.name == "Group-4-copy-22") {
				play_sound ("Clik_1",1);
				action_particle ("Hit_03 (2)",1);
				iTween.Stop (GameObject.Find ("hand-1 (5)"));
				GameObject.Find ("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = false;
				col.gameObject.SetActive (false);
				iTween.MoveTo (GameObject.Find ("bus"), iTween.Hash ("x", 24.79, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find ("next_btn").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("next_btn").GetComponent<SpriteRenderer> ().enabled = true;
				play_sound ("particle 1 (1)",1);
				action_particle ("CompltPartical",1);
			}
		}

	}
	void action_particle(string ob, int i){
		// Only 1 plays and only 0 stops; any other value does nothing.
		if (i == 1) {
			GameObject.Find (ob).GetComponent<ParticleSystem>().Play();
		}
		if (i == 0) {
			GameObject.Find (ob).GetComponent<ParticleSystem>().Stop();
		}
	}
	void play_sound(string ob, int i){
		// Any value other than 1 stops the source, which the sequence uses with 0.
		if (i == 1) {
			GameObject.Find (ob).GetComponent<AudioSource>().Play();
		}else{
			GameObject.Find (ob).GetComponent<AudioSource>().Stop();
		}
	}
}
