/*
 * Runs a step-by-step mini-game in which one component sits on several trigger objects and routes
 * each trigger entry first by its own object name, then by the name or tag of the entering object.
 * Each branch plays sounds and particles, snaps or tweens objects with iTween, and switches
 * colliders, Drag components, hint hands and buttons on or off so that only the next step can
 * fire. The four objects ganna to ganna (3) pass in turn through the cutting tool, canTrigger,
 * canTriggerDown, washTrigger, showerTrigger, dryTrigger and dryDownTrigger. The juicer and truck
 * triggers end their own sequences. Progress lives in the scene's enabled flags plus two
 * per-instance counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each trigger object carries its own instance of this component, so the counters belong to
/// whichever trigger they run on: only the showerTrigger instance ever advances gannaCounter, and
/// only the truck instance advances packCounter.
/// </summary>
public class sugarcan_trigger : MonoBehaviour {
    /// <summary>
    /// Counted by the shower trigger for each visit.
    /// </summary>
    int gannaCounter = 0;
    /// <summary>
    /// Counted by the truck for each visit; the truck branch needs exactly three packs.
    /// </summary>
    int packCounter;
	/// <summary>
	/// Unity runs a collision message declared as IEnumerator as a coroutine, so each entry starts
	/// its own sequence that can pause on WaitForSeconds while later entries start theirs. A
	/// trigger whose name matches none of the branches does nothing. Inside a branch the ganna
	/// names differ, so at most one inner block runs per entry. Lookups go through GameObject.Find,
	/// which only finds active objects by name, so a renamed or inactive object makes the following
	/// GetComponent call throw.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col) {
		// The four cutting blocks share one shape and differ only in where the tool is parked, how
		// far it saws and what is switched on afterwards.
		if (transform.name == "cutting-tool") {
            if (col.gameObject.name == "ganna") {
                // cutting_sound is read from the sugar_factory component on the object named
                // GameObject, so that object must be present and active in this scene.
                GameObject.Find("GameObject").GetComponent<sugar_factory>().cutting_sound.Play();
                // The looping hint tween is stopped before the hand is hidden, because hiding the
                // sprite alone would leave the tween running.
                iTween.Stop(GameObject.Find("hand-1"));
                GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled=false;
				// Parks the tool at the cut point; this first block sets world position, while the
				// later blocks set local position.
				transform.position = new Vector2(-1.81f, -1.58f);
                // Removing Drag and disabling the tool's collider stop the player from moving the
                // tool or starting a second cut while the sawing animation runs.
                Destroy(GameObject.Find("cutting-tool").GetComponent<Drag>());
                GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=false;
                // With looptype loop, iTween restarts this move from its start every second, which
                // gives a repeated sawing stroke until the Stop further down.
                iTween.MoveTo(GameObject.Find("cutting-tool"), iTween.Hash("x", -6.82, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop","islocal",true));
                // Timeline of a cut: 0.5 s of sawing, then a 0.5 s tilt of the ganna to z -4.73, a
                // 1 s wait, the swing to -80.02 with the tool reset, and 0.2 s more before the
                // piece becomes draggable, about 1.7 s in all.
                yield return new WaitForSeconds(.5f);
                iTween.RotateTo(GameObject.Find("ganna"),iTween.Hash("z",-4.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",10));
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("ganna"), iTween.Hash("z", -80.02, "easetype", iTween.EaseType.linear, "speed", 100));
                // The looping saw must be stopped before the reset, or the next loop would pull
                // the tool straight back off its rest spot.
                iTween.Stop(GameObject.Find("cutting-tool"));
                // All four cuts return the tool to the same local rest position (-4.58, -2.44).
                GameObject.Find("cutting-tool").transform.localPosition = new Vector2(-4.58f, -2.44f);
                
                
                yield return new WaitForSeconds(.2f);
                // The cut ganna becomes draggable only now, after its swing has begun, so it
                // cannot be pulled away mid-cut.
                GameObject.Find("ganna").AddComponent<Drag>();
                // Only the first cut starts a hint hand; canTrigger stops and hides it when the
                // first ganna arrives there.
                GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = true;
                iTween.MoveTo(GameObject.Find("hand-1 (1)"), iTween.Hash("x", -2.63f, "y", -0.57f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));

            }
            // Same 1.7 s timeline as the first cut, parked at local (-6.88, -1.58) and sawing to x
            // -7.23; instead of showing a hint it re-enables canTrigger, which switches itself off
            // after handling each ganna.
            if (col.gameObject.name == "ganna (1)") {
                GameObject.Find("GameObject").GetComponent<sugar_factory>().cutting_sound.Play();
                transform.localPosition = new Vector2(-6.88f, -1.58f);
                Destroy(GameObject.Find("cutting-tool").GetComponent<Drag>());
                GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=false;
                iTween.MoveTo(GameObject.Find("cutting-tool"), iTween.Hash("x", -7.23, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop","islocal",true));
                yield return new WaitForSeconds(.5f);
                iTween.RotateTo(GameObject.Find("ganna (1)"),iTween.Hash("z",-4.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",10));
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("ganna (1)"), iTween.Hash("z", -80.02, "easetype", iTween.EaseType.linear, "speed", 100));
                iTween.Stop(GameObject.Find("cutting-tool"));
                GameObject.Find("cutting-tool").transform.localPosition = new Vector2(-4.58f, -2.44f);
                
                
                yield return new WaitForSeconds(.2f);
                GameObject.Find("ganna (1)").AddComponent<Drag>();
				// canTrigger is reopened only at the end of the sequence, after the piece has been
				// given Drag.
				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=true;
            }
            // Third cut: same sequence, parked at (-7.18, -1.94) and sawing to x -7.51, then
            // canTrigger is reopened.
            if (col.gameObject.name == "ganna (2)") {
                GameObject.Find("GameObject").GetComponent<sugar_factory>().cutting_sound.Play();
                transform.localPosition = new Vector2(-7.18f, -1.94f);
                Destroy(GameObject.Find("cutting-tool").GetComponent<Drag>());
                GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=false;
                iTween.MoveTo(GameObject.Find("cutting-tool"), iTween.Hash("x", -7.51, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop","islocal",true));
                yield return new WaitForSeconds(.5f);
                iTween.RotateTo(GameObject.Find("ganna (2)"),iTween.Hash("z",-4.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",10));
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("ganna (2)"), iTween.Hash("z", -80.02, "easetype", iTween.EaseType.linear, "speed", 100));
                iTween.Stop(GameObject.Find("cutting-tool"));
                GameObject.Find("cutting-tool").transform.localPosition = new Vector2(-4.58f, -2.44f);
                
                
                yield return new WaitForSeconds(.2f);
                GameObject.Find("ganna (2)").AddComponent<Drag>();
				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=true;
            }

            // Fourth cut: same sequence, parked at (-7.41, -2.04) and sawing to x -7.74.
            if (col.gameObject.name == "ganna (3)") {
                GameObject.Find("GameObject").GetComponent<sugar_factory>().cutting_sound.Play();
                transform.localPosition = new Vector2(-7.41f, -2.04f);
                Destroy(GameObject.Find("cutting-tool").GetComponent<Drag>());
                GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=false;
                iTween.MoveTo(GameObject.Find("cutting-tool"), iTween.Hash("x", -7.74, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop","islocal",true));
                yield return new WaitForSeconds(0.5f);
                iTween.RotateTo(GameObject.Find("ganna (3)"),iTween.Hash("z",-4.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",10));
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("ganna (3)"), iTween.Hash("z", -80.02, "easetype", iTween.EaseType.linear, "speed", 100));
                iTween.Stop(GameObject.Find("cutting-tool"));
                GameObject.Find("cutting-tool").transform.localPosition = new Vector2(-4.58f, -2.44f);
                
                
                yield return new WaitForSeconds(.2f);
                GameObject.Find("ganna (3)").AddComponent<Drag>();
				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=true;
            }
        }//end of cutting tool trigger
       
		else if (transform.name == "canTrigger") {
             // Receiving a cut ganna: it is snapped to (2.33, -1.34), turned back upright and
             // loses Drag; after 1 s its own collider goes off and its leave colliders come on,
             // then canTrigger closes itself.
             if (col.gameObject.name == "ganna") {
                 play_sound("cm",1);
                 action_particle("Hit_03",1);
                 iTween.Stop(GameObject.Find("hand-1 (1)"));
                 GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled=false;
                 Debug.Log("colllll");
                col.gameObject.transform.position = new Vector2(2.33f, -1.34f);
                // Rotating to z 0 undoes the -80.02 tilt left by the cut.
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                // Destroy removes the component at the end of the current frame, so Drag can still
                // act during this frame.
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(1f);
               
				// With the ganna's collider off it can no longer enter canTrigger or any other
				// trigger while its leaves are being handled.
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("top-leave").GetComponent<BoxCollider>().enabled=true;
				// Each ganna owns one top leave and seven numbered leaves: ganna uses leave (0) to
				// leave (6), ganna (1) uses 7 to 13, ganna (2) 14 to 20, and ganna (3) 21 to 27.
				for(int i=0;i<7;i++)
			{
				GameObject.Find("leave (" + i + ")").GetComponent<BoxCollider>().enabled=true;
			}
				// canTrigger closes itself here; the cutting blocks for ganna (1) to ganna (3)
				// reopen it.
				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=false;
				
                // The hint hand steps through four points, y 1.68, 1.06, 0.31 and -0.18, spending
                // 1.5 s on each, so it runs for about 6 s after the 1 s wait before it is stopped
                // and hidden.
                GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = true;
                iTween.MoveTo(GameObject.Find("hand-1 (2)"), iTween.Hash("x", -1.88f, "y", 1.68f, "time", 1.5f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
                yield return new WaitForSeconds(1.5f);

                    iTween.MoveTo(GameObject.Find("hand-1 (2)"), iTween.Hash("x", -1.88f, "y", 1.06f, "time", 1.5f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
                    yield return new WaitForSeconds(1.5f);

                        iTween.MoveTo(GameObject.Find("hand-1 (2)"), iTween.Hash("x", -1.94f, "y", .31f, "time", 1.5f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
                        yield return new WaitForSeconds(1.5f);

                            iTween.MoveTo(GameObject.Find("hand-1 (2)"), iTween.Hash("x", -1.94f, "y", -.18f, "time", 1.5f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
                            yield return new WaitForSeconds(1.5f);
                            
                // Stop ends the last looping move before the hand is hidden.
                iTween.Stop(GameObject.Find("hand-1 (2)"));
                GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = false;
            }
             // The later pieces repeat the same placement without any hint hand; only the top
             // leave name and the leave index range change.
             if (col.gameObject.name == "ganna (1)") {
                 play_sound("cm",1);
                 action_particle("Hit_03",1);
                 Debug.Log("colllll");
                col.gameObject.transform.position = new Vector2(2.33f, -1.34f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(1f);
               
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("top-leave (1)").GetComponent<BoxCollider>().enabled=true;
				// Indices 7 to 13 are the leaves of ganna (1).
				for(int i=7;i<14;i++)
			    {
				GameObject.Find("leave (" + i + ")").GetComponent<BoxCollider>().enabled=true;
			    }
				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=false;
            }
             if (col.gameObject.name == "ganna (2)") {
                 play_sound("cm",1);
                 action_particle("Hit_03",1);
                 Debug.Log("colllll");
                col.gameObject.transform.position = new Vector2(2.33f, -1.34f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(1f);
               
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("top-leave (2)").GetComponent<BoxCollider>().enabled=true;
				// Indices 14 to 20 are the leaves of ganna (2).
				for(int i=14;i<21;i++)
			    {
				GameObject.Find("leave (" + i + ")").GetComponent<BoxCollider>().enabled=true;
			    }
				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=false;
            }
             if (col.gameObject.name == "ganna (3)") {
                 play_sound("cm",1);
                 action_particle("Hit_03",1);
                 Debug.Log("colllll");
                col.gameObject.transform.position = new Vector2(2.33f, -1.34f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(1f);
               
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("top-leave (3)").GetComponent<BoxCollider>().enabled=true;
				// Indices 21 to 27 are the leaves of ganna (3).
				for(int i=21;i<28;i++)
			    {
				GameObject.Find("leave (" + i + ")").GetComponent<BoxCollider>().enabled=true;
			    }

				GameObject.Find("canTrigger").GetComponent<BoxCollider>().enabled=false;
            }
		} //end of canTrigger
        
        else if (transform.name == "canTriggerDown") {
             // Laying a ganna down: each piece gets its own slot, at y -2.6, -2.8, -3.0 and -3.1,
             // and is turned to z -89.73. This trigger then closes itself, gives the cutting tool
             // its Drag and collider back, and arms the next ganna so it can be cut.
             if (col.gameObject.name == "ganna") {
                 play_sound("cm",1);
                 iTween.Stop(GameObject.Find("hand-1 (3)"));
                 GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled=false;
                col.gameObject.transform.localPosition = new Vector2(-2.72f,-2.6f);
                iTween.RotateTo(GameObject.Find("ganna"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled=false;
				// This AddComponent pairs with the Destroy done when the tool made its last cut;
				// without it the tool could not be moved for the next piece.
				GameObject.Find("cutting-tool").AddComponent<Drag>();
				GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=true;
                // Arming the next ganna's collider lets the tool's trigger match it; the chain
                // runs ganna, ganna (1), ganna (2), ganna (3).
                GameObject.Find("ganna (1)").GetComponent<BoxCollider>().enabled=true;
                
			}
			 if (col.gameObject.name == "ganna (1)") {
                 play_sound("cm",1);
                col.gameObject.transform.localPosition = new Vector2(-2.72f,-2.80f);
                iTween.RotateTo(GameObject.Find("ganna (1)"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("cutting-tool").AddComponent<Drag>();
				GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("ganna (2)").GetComponent<BoxCollider>().enabled=true;
                
			}
			 if (col.gameObject.name == "ganna (2)") {
                 play_sound("cm",1);
                col.gameObject.transform.localPosition = new Vector2(-2.72f,-3f);
                iTween.RotateTo(GameObject.Find("ganna (2)"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("cutting-tool").AddComponent<Drag>();
				GameObject.Find("cutting-tool").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("ganna (3)").GetComponent<BoxCollider>().enabled=true;
                
			}
			 // The last piece ends this phase: instead of re-arming the tool, it makes the first
			 // ganna draggable again and pans bg to x -2.64 over 3 s.
			 if (col.gameObject.name == "ganna (3)") {
                 play_sound("cm",1);
                col.gameObject.transform.localPosition = new Vector2(-2.72f,-3.10f);
                iTween.RotateTo(GameObject.Find("ganna (3)"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("ganna").AddComponent<Drag>();
                GameObject.Find("ganna").GetComponent<BoxCollider>().enabled=true;
                iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-2.64,"easetype",iTween.EaseType.linear,"time",3f));
                // The wait matches the 3 s pan, so washTrigger opens and the hint hand-1 (4)
                // starts only once bg has stopped moving.
                yield return new WaitForSeconds(3f);
                box_collider_bool("washTrigger", true);
                box_collider_bool("canTriggerDown", false);
                sprite_renderer_bool("hand-1 (4)", true);
                // This looping move sets no time, so iTween's default duration applies.
                iTween.MoveTo(GameObject.Find("hand-1 (4)"), iTween.Hash("x", 1.27, "y", -0.29, "easeType", iTween.EaseType.linear, "islocal", true, "looptype", "loop"));
                
			}
		}
        else if (transform.name == "washTrigger") {
            // Wash placement: the trigger's own collider goes off first, so no second entry can
            // start during the 0.3 s wait. Each ganna is snapped to the same spot (1.32, -1.96)
            // and turned upright. Then the shower gets its collider and Drag, and showerTrigger is
            // switched on as the shower's target.
            if (col.gameObject.name == "ganna") {
                GetComponent<BoxCollider>().enabled=false;
                play_sound("cm",1);
                action_particle("Hit_03 (1)",1);
                iTween.Stop(GameObject.Find("hand-1 (4)"));
                GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled=false;
                Debug.Log("colllll");
                col.gameObject.transform.localPosition = new Vector2(1.32f, -1.96f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(.3f);
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("showerTrigger").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=false;
                // Only the first wash shows the hint hand-1 (5); showerTrigger hides it on the
                // first shower pass.
                GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = true;
                iTween.MoveTo(GameObject.Find("hand-1 (5)"), iTween.Hash("x", 1.87, "y", 1.23, "easeType", iTween.EaseType.linear, "islocal", true, "looptype", "loop"));
				GameObject.Find("shower").AddComponent<Drag>();
            }
            // Same as the first wash but without the hint; ganna (1) reaches this point after
            // dryDownTrigger has given it Drag and reopened washTrigger.
            if (col.gameObject.name == "ganna (1)") {
                Debug.Log("colllll");
                
                 play_sound("cm",1);
                 action_particle("Hit_03 (1)",1);
                GetComponent<BoxCollider>().enabled=false;
                    col.gameObject.transform.localPosition = new Vector2(1.32f, -1.96f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(.3f);
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("showerTrigger").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").AddComponent<Drag>();
            }
            if (col.gameObject.name == "ganna (2)") {
                GetComponent<BoxCollider>().enabled=false;
                Debug.Log("colllll");
                 play_sound("cm",1);
                action_particle("Hit_03 (1)",1);
                    col.gameObject.transform.localPosition = new Vector2(1.32f, -1.96f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(.3f);
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("showerTrigger").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").AddComponent<Drag>();
            }
            if (col.gameObject.name == "ganna (3)") {
                GetComponent<BoxCollider>().enabled=false;
                Debug.Log("colllll");
                 play_sound("cm",1);
                 action_particle("Hit_03 (1)",1);
                    col.gameObject.transform.localPosition = new Vector2(1.32f, -1.96f);
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 200));
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(.3f);
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("showerTrigger").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("shower").AddComponent<Drag>();
            }
           
        }
         else if (transform.name == "showerTrigger") {
            // Each shower pass advances gannaCounter, and the counter alone picks which dirt
            // sprite, water drop range and ganna the pass handles; which ganna actually lies on
            // the wash spot is not checked.
            if(col.gameObject.name == "shower"){
                play_sound("dragging object (1)",1);
                sprite_renderer_bool("hand-1 (5)", false);
                iTween.Stop(GameObject.Find("hand-1 (5)"));
                // The counter is kept on this instance and is not reset in this class, so a fifth
                // or later pass matches none of the numbered blocks below.
                gannaCounter++;
                Debug.Log("ganna " + gannaCounter);
				 // Removing Drag keeps the player from pulling the shower away while it is tweened
				 // into place.
				 Destroy(col.gameObject.GetComponent<Drag>());
                
                // Moves the shower to local (3.77, -1.09) over 1.5 s; particles and the water
                // sound start only after it arrives.
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 3.77, "y", -1.09, "easetype", iTween.EaseType.linear, "islocal", true, "time", 1.5f));
				 yield return new WaitForSeconds(1.5f);
				
                
                
                
                // Particles and the water sound start the same way on every pass, before the
                // counter decides what happens next.
                GameObject.Find("shower_particl1").GetComponent < ParticleSystem>().Play();
                play_sound("water (1)",1);
                
				// First pass: ganna, dirt, and water drops 0 to 22.
				if(gannaCounter==1)
				{  
                    Debug.Log("aaa");
                    // The fade loop runs twice. With i = 1 it waits 1.5 s and sets alpha 1; with i
                    // = 0 it waits 1.5 s and sets alpha 0. Then i = -1 fails the test i > -0.9, so
                    // the dirt is gone 3 s after the water starts.
                    for (float i = 1f ; i > -.9f ; i--){
                        yield return new WaitForSeconds(1.5f);
                        GameObject.Find("dirt").GetComponent <SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
                    }
                  				  // Water keeps running for 3.5 s after the dirt is gone; then the
                  				  // particles and water sound stop and the shower is parked at
                  				  // (5.75, -4.68).
                  				  yield return new WaitForSeconds(3.5f);
                                  GameObject.Find("shower_particl1").GetComponent < ParticleSystem>().Stop();
                                 play_sound("water (1)",0);
                                 col.gameObject.transform.localPosition = new Vector2(5.75f, -4.68f);
                                 Destroy(col.gameObject.GetComponent<Drag>());
                    // Sets full opacity on water drop (0) to water drop (22), 23 sprites; the
                    // later passes use 23 to 44, 45 to 66 and 67 to 88, 22 sprites each.
                    for (int i = 0 ; i<23; i++){
        			    GameObject.Find("water drop ("+i+")").GetComponent < SpriteRenderer >().color=new Color(1f, 1f, 1f, 1f);
        		    }
            		   yield return new WaitForSeconds(.5f);
            		   
					// The washed ganna gets its collider and Drag back after a further 0.5 s, so
					// it can be taken to dryTrigger.
					GameObject.Find("ganna").GetComponent<BoxCollider>().enabled=true;
                    
					GameObject.Find("ganna").AddComponent<Drag>();
					// The on button is enabled, the shared GameManager singleton records this
					// ganna in dryObj, and dryTrigger opens, so the piece now headed for drying is
					// known outside this component.
					GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
					GameManager.Instance.dryObj = GameObject.Find("ganna");
					GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=true;
                    // Only the first pass shows the hint hand-1 (6); dryTrigger hides it when the
                    // first ganna arrives.
                    GameObject.Find("hand-1 (6)").GetComponent<SpriteRenderer>().enabled = true;
                    iTween.MoveTo(GameObject.Find("hand-1 (6)"), iTween.Hash("x", 5.67, "y", 0.43, "easetype", iTween.EaseType.linear, "islocal", true,"time",1f,"looptype","loop"));
				}
                
				// Second pass: same steps for ganna (1) and dirt (1), with water drops 23 to 44.
				if(gannaCounter==2)
				{  
                    Debug.Log("aaa");
                    for (float i = 1f ; i > -.9f ; i--){
                        yield return new WaitForSeconds(1.5f);
                        GameObject.Find("dirt (1)").GetComponent <SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
                    }
                    yield return new WaitForSeconds(3.5f);
                     GameObject.Find("shower_particl1").GetComponent < ParticleSystem>().Stop();
                    col.gameObject.transform.localPosition = new Vector2(5.75f, -4.68f);
                    Destroy(col.gameObject.GetComponent<Drag>());
                    for (int i = 23 ; i < 45; i++){
        			    GameObject.Find("water drop ("+i+")").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        		    }
            		   yield return new WaitForSeconds(.5f);
            		   
					GameObject.Find("ganna (1)").GetComponent<BoxCollider>().enabled=true;
                    
					GameObject.Find("ganna (1)").AddComponent<Drag>();
					GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
					GameManager.Instance.dryObj = GameObject.Find("ganna (1)");
					GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=true;
				}
				// Third pass: same steps for ganna (2), but each fade step waits 0.5 s instead of
				// 1.5 s, so dirt (2) is gone after 1 s.
				if(gannaCounter==3)
				{
					 for (float i = 1f ; i > -.9f ; i--){
                        yield return new WaitForSeconds(.5f);
                        GameObject.Find("dirt (2)").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,i);
                    }
                 yield return new WaitForSeconds(3.5f);
                  GameObject.Find("shower_particl1").GetComponent < ParticleSystem>().Stop();
                    col.gameObject.transform.localPosition = new Vector2(5.75f, -4.68f);
                    Destroy(col.gameObject.GetComponent<Drag>());
                    for (int i = 45 ; i < 67; i++){
        			    GameObject.Find("water drop ("+i+")").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        		    }
            		   yield return new WaitForSeconds(.5f);
					GameObject.Find("ganna (2)").GetComponent<BoxCollider>().enabled=true;
					GameObject.Find("ganna (2)").AddComponent<Drag>();
					GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
					GameManager.Instance.dryObj = GameObject.Find("ganna (2)");
					GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=true;
				}
				// Fourth pass: ganna (3) and dirt (3), water drops 67 to 88, with fade steps of
				// 1.5 s again.
				if(gannaCounter==4)
				{
					 for (float i = 1f ; i > -.9f ; i--){
                        yield return new WaitForSeconds(1.5f);
                        GameObject.Find("dirt (3)").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
                    }
                     yield return new WaitForSeconds(3.5f);
                     GameObject.Find("shower_particl1").GetComponent < ParticleSystem>().Stop();
                    col.gameObject.transform.localPosition = new Vector2(5.75f, -4.68f);
                    Destroy(col.gameObject.GetComponent<Drag>());
                    for (int i = 67 ; i < 89; i++){
        			    GameObject.Find("water drop ("+i+")").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        		    }
            		   yield return new WaitForSeconds(.5f);
					GameObject.Find("ganna (3)").GetComponent<BoxCollider>().enabled=true;
					GameObject.Find("ganna (3)").AddComponent<Drag>();
					GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
					GameManager.Instance.dryObj = GameObject.Find("ganna (3)");
					GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=true;
				}
            }
        }//end of shower
          else if (transform.name == "dryTrigger") {
             // Drop onto the dryer: every ganna is snapped to the same spot (5.46, -2.10), loses
             // Drag, and dryTrigger closes itself until the next shower pass reopens it.
             if (col.gameObject.name == "ganna") {
                 play_sound("cm",1);
                 action_particle("Hit_03 (2)",1);;
                GameObject.Find("hand-1 (6)").GetComponent<SpriteRenderer>().enabled=false;
                 iTween.Stop(GameObject.Find("hand-1 (6)"));
                GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(5.46f, -2.10f);
                GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=false;
                // The first ganna also gets the hint hand-1 (7) after hand-1 (6) is stopped and
                // hidden.
                GameObject.Find("hand-1 (7)").GetComponent<SpriteRenderer>().enabled = true;
            }
             // The later pieces take the same spot with no change to the hints.
             if (col.gameObject.name == "ganna (1)") {
                 play_sound("cm",1);
                 action_particle("Hit_03 (2)",1);
                GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
                Destroy(col.gameObject.GetComponent<Drag>());
                    col.gameObject.transform.localPosition = new Vector2(5.46f, -2.10f);
                GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=false;
            }
             if (col.gameObject.name == "ganna (2)") {
                 play_sound("cm",1);
                 action_particle("Hit_03 (2)",1);
                GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
                Destroy(col.gameObject.GetComponent<Drag>());
                    col.gameObject.transform.localPosition = new Vector2(5.46f, -2.10f);
                GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=false;
            }
             if (col.gameObject.name == "ganna (3)") {
                 play_sound("cm",1);
                 action_particle("Hit_03 (2)",1);
                GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
                Destroy(col.gameObject.GetComponent<Drag>());
                    col.gameObject.transform.localPosition = new Vector2(5.46f, -2.10f);
                GameObject.Find("dryTrigger").GetComponent<BoxCollider>().enabled=false;
            }
           
        }//end of dry trigger
        
        else if (transform.name == "dryDownTrigger") {
            // Laying a dried ganna down: each piece gets its own slot, at y -2.43, -2.57, -2.70
            // and -2.82, and is turned to z -89.73. Then the next ganna gets its collider and Drag
            // and washTrigger reopens, so the wash, shower and dry chain repeats for that piece.
            if (col.gameObject.name == "ganna") {
                play_sound("cm",1);
                // hand-1 (8) is stopped and hidden only when the first ganna arrives.
                GameObject.Find("hand-1 (8)").GetComponent<SpriteRenderer>().enabled=false;
                iTween.Stop(GameObject.Find("hand-1 (8)"));
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(5.48f, -2.43f);
                iTween.RotateTo(GameObject.Find("ganna"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                GameObject.Find("dryDownTrigger").GetComponent<BoxCollider>().enabled=false;
                GameObject.Find("ganna (1)").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("ganna (1)").AddComponent<Drag>();
                GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=true;
                // With the placed piece's collider off, it can no longer fire triggers from where
                // it now lies.
                col.gameObject.GetComponent<BoxCollider>().enabled=false;
            }
            if (col.gameObject.name == "ganna (1)") {
                play_sound("cm",1);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(5.48f, -2.57f);
                iTween.RotateTo(GameObject.Find("ganna (1)"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                GameObject.Find("dryDownTrigger").GetComponent<BoxCollider>().enabled=false;
                GameObject.Find("ganna (2)").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("ganna (2)").AddComponent<Drag>();
                GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=true;
                col.gameObject.GetComponent<BoxCollider>().enabled=false;
            }
            if (col.gameObject.name == "ganna (2)") {
                play_sound("cm",1);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(5.48f, -2.70f);
                iTween.RotateTo(GameObject.Find("ganna (2)"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                GameObject.Find("dryDownTrigger").GetComponent<BoxCollider>().enabled=false;
                GameObject.Find("ganna (3)").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("ganna (3)").AddComponent<Drag>();
                GameObject.Find("washTrigger").GetComponent<BoxCollider>().enabled=true;
                col.gameObject.GetComponent<BoxCollider>().enabled=false;
            }
            // The fourth piece finishes the stage: no further ganna is armed and washTrigger stays
            // closed, while the next button and the completion particle and sound appear.
            if (col.gameObject.name == "ganna (3)") {
                play_sound("cm",1);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(5.48f, -2.82f);
                iTween.RotateTo(GameObject.Find("ganna (3)"),iTween.Hash("z",-89.73,"time",.5f,"easetype",iTween.EaseType.linear,"speed",100));
                GameObject.Find("dryDownTrigger").GetComponent<BoxCollider>().enabled=false;
                col.gameObject.GetComponent<BoxCollider>().enabled=false;
                GameObject.Find("next").GetComponent<SpriteRenderer>().enabled=true;
                GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
                action_particle("CompltPartical",1);
                play_sound("particle 1 (1)",1);
                

            }
           
        }//end dry down trigger
        
        else if (transform.name == "jucieCollder") {
            // Juicer feeding: each ganna is snapped to (-16.77, -1.09) and slides to x -14.46 over
            // 4 s while both bolts spin. After 1 s the juiceLayer image fills, juice-layer scales
            // up over 6 s, and the fill then drains in four steps. Last, the next ganna's collider
            // is enabled and the bolts and machine sound stop.
            if (col.gameObject.name == "ganna") {
                play_sound("logo machine (1)",1);
                play_sound("Clik_1 (1)",1);
                action_particle("Hit_03",1);
                // Only the first ganna stops the hint hand; it is parked at (-18, -0.28) and
                // hidden, then restarted at the end of the juice cycle.
                iTween.Stop(GameObject.Find("hand-1"));
                GameObject.Find("hand-1").transform.localPosition =new Vector2(-18.00f,-.28f);
                GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled=false;
                // The bolt targets rise by 200 per ganna (217, 417, 617, 817), so each ganna gives
                // another turn in the same direction instead of repeating the same target.
                iTween.RotateTo(GameObject.Find("boltt"), iTween.Hash("z", 217, "speed", 15, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(GameObject.Find("bolttt"), iTween.Hash("z", 217, "speed", 15, "easetype", iTween.EaseType.linear));
                col.gameObject.transform.localPosition=new Vector2(-16.77f,-1.09f);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -14.46f, "time", 4f, "easetype", iTween.EaseType.linear,"islocal",true));
                yield return new WaitForSeconds(1f);
                // Fill loop: i goes 0, 0.025, 0.05 and so on while it stays below 1, about 40
                // steps of 0.05 s each, so the image fills over about 2 s and ends just under
                // full.
                for (float i = 0f ; i < 1f ; i+=.025f){
                    yield return new WaitForSeconds(.05f);
                    // juiceLayer is a field of the sugar_factory2 component on the object named
                    // GameObject; fillAmount on its Image runs from 0 to 1.
                    GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=i;
                
                 }
                 // The juice-layer scale targets grow with each ganna (y 0.407, 0.580, 0.725,
                 // 0.925), and the 6 s wait matches the 6 s scale tween.
                 iTween.ScaleTo(GameObject.Find("juice-layer"),iTween.Hash("x",0.8249345,"y",0.4074566,"time",6f));
                yield return new WaitForSeconds(6f);
                                // Drains the fill in quarters, 0.75, 0.5 and 0.25, 0.15 s apart,
                                // then sets 0 when the particle starts, 0.45 s in all.
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.75f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.5f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.25f;
                                yield return new WaitForSeconds(.15f);
                                action_particle("part_thrd",1);
                                play_sound("particle (1)",1);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
                                // Enabling ganna (1)'s collider is what lets the next juicer block
                                // fire.
                                GameObject.Find("ganna (1)").GetComponent<BoxCollider>().enabled=true;
                                iTween.Stop(GameObject.Find("boltt"));
                                iTween.Stop(GameObject.Find("bolttt"));
                                // play_sound with 0 stops the machine sound started at the top of
                                // this block.
                                play_sound("logo machine (1)",0);
                                 iTween.MoveTo(GameObject.Find("hand-1"), iTween.Hash("x", -15.95f, "y", -.62f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
                                 GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled=true;
            }
             // Second ganna: the same cycle, with bolts going to 417 and juice-layer scaling to
             // (0.899, 0.580); it hides the hint hand but does not restart it.
             if (col.gameObject.name == "ganna (1)") {
                 play_sound("logo machine (1)",1);
                play_sound("Clik_1 (1)",1);
                action_particle("Hit_03",1);
                iTween.Stop(GameObject.Find("hand-1"));
                GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled=false;
                iTween.RotateTo(GameObject.Find("boltt"), iTween.Hash("z", 417, "speed", 15, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(GameObject.Find("bolttt"), iTween.Hash("z", 417, "speed", 15, "easetype", iTween.EaseType.linear));
                col.gameObject.transform.localPosition=new Vector2(-16.77f,-1.09f);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -14.46f, "time", 4f, "easetype", iTween.EaseType.linear,"islocal",true));
                yield return new WaitForSeconds(1f);
                for (float i = 0f ; i < 1f ; i+=.025f){
                    yield return new WaitForSeconds(.05f);
                    GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=i;
                }
                 iTween.ScaleTo(GameObject.Find("juice-layer"),iTween.Hash("x",0.8989929,"y",0.580207,"time",6f));
                yield return new WaitForSeconds(6f);
                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.75f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.5f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.25f;
                                yield return new WaitForSeconds(.15f);
                                action_particle("part_thrd",1);
                                play_sound("particle (1)",1);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
                GameObject.Find("ganna (2)").GetComponent<BoxCollider>().enabled=true;
                iTween.Stop(GameObject.Find("boltt"));
                iTween.Stop(GameObject.Find("bolttt"));
                play_sound("logo machine (1)",0);
            }
             // Third ganna: the same cycle, with bolts going to 617; it does not touch the hint
             // hand.
             if (col.gameObject.name == "ganna (2)") {
                 play_sound("logo machine (1)",1);
                play_sound("Clik_1 (1)",1);
                action_particle("Hit_03",1);
                iTween.RotateTo(GameObject.Find("boltt"), iTween.Hash("z", 617, "speed", 15, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(GameObject.Find("bolttt"), iTween.Hash("z", 617, "speed", 15, "easetype", iTween.EaseType.linear));
                col.gameObject.transform.localPosition=new Vector2(-16.77f,-1.09f);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -14.46f, "time", 4f, "easetype", iTween.EaseType.linear,"islocal",true));
                yield return new WaitForSeconds(1f);
                for (float i = 0f ; i < 1f ; i+=.025f){
                    yield return new WaitForSeconds(.05f);
                    GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=i;
                }
                 iTween.ScaleTo(GameObject.Find("juice-layer"),iTween.Hash("x",0.9439426,"y",0.7252586,"time",6f));
                yield return new WaitForSeconds(6f);
                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.75f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.5f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.25f;
                                yield return new WaitForSeconds(.15f);
                                action_particle("part_thrd",1);
                                play_sound("particle (1)",1);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
                                
                GameObject.Find("ganna (3)").GetComponent<BoxCollider>().enabled=true;
                iTween.Stop(GameObject.Find("boltt"));
                iTween.Stop(GameObject.Find("bolttt"));
                play_sound("logo machine (1)",0);
            }
             // Last ganna: the same cycle, with bolts going to 817. Then, 0.5 s after the
             // particle, bg pans to x 5.7 over 5 s and hand-1 (1) is shown; no further ganna is
             // armed.
             if (col.gameObject.name == "ganna (3)") {
                 play_sound("logo machine (1)",1);
                play_sound("Clik_1 (1)",1);
                action_particle("Hit_03",1);
                iTween.RotateTo(GameObject.Find("boltt"), iTween.Hash("z", 817, "speed", 15, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(GameObject.Find("bolttt"), iTween.Hash("z", 817, "speed", 15, "easetype", iTween.EaseType.linear));
                col.gameObject.transform.localPosition=new Vector2(-16.77f,-1.09f);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -14.46f, "time", 4f, "easetype", iTween.EaseType.linear,"islocal",true));
                yield return new WaitForSeconds(1f);
               
                for (float i = 0f ; i < 1f ; i+=.025f){
                    yield return new WaitForSeconds(.05f);
                    GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=i;
                }
                                 iTween.ScaleTo(GameObject.Find("juice-layer"),iTween.Hash("x",1.015362,"y",0.9247047,"time",6f));
                                 yield return new WaitForSeconds(6f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.75f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.5f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=.25f;
                                yield return new WaitForSeconds(.15f);
                                GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer.GetComponent<UnityEngine.UI.Image>().fillAmount=0f;
                                action_particle("part_thrd",1);
                                play_sound("particle (1)",1);
                                yield return new WaitForSeconds(.5f);
                iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",5.7,"time",5,"easetype",iTween.EaseType.linear));
                iTween.Stop(GameObject.Find("boltt"));
                iTween.Stop(GameObject.Find("bolttt"));
                play_sound("logo machine (1)",0);
                GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled=true;
            }
        }//end of jucieCollder
        else if (transform.name == "truck") {
            // Each object tagged sugarpack that enters is counted and deactivated. An inactive
            // object no longer collides and is no longer returned by GameObject.Find, so a pack is
            // counted once.
            if(col.gameObject.tag == "sugarpack")
            {
                action_particle("Hit_03 (5)",1);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("hand-1 (11)").GetComponent<SpriteRenderer>().enabled=false;
                col.gameObject.SetActive(false);
                packCounter++;
            }
            // This test sits outside the tag check, so it runs on every entry into the truck. On
            // the third pack the truck drives to local x 22.99 in 1 s, the front tyre Animator
            // starts, next appears and GameManager.Instance.sugarFactory is set. Once the count is
            // 3, any later entry repeats this block; a fourth pack raises it to 4 and skips it.
            if(packCounter==3)
            {
                play_sound("Truck (1)",1);
                iTween.MoveTo(GameObject.Find("truck"),iTween.Hash("x",22.99,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
                GameObject.Find("front-tyer").GetComponent<Animator>().enabled=true;
                GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
                GameObject.Find("next").GetComponent<SpriteRenderer>().enabled=true;
                action_particle("CompltPartical",1);
                play_sound("particle 1 (1)",1);
                GameManager.Instance.sugarFactory=true;
                
            }
            
        }
	}//end of OnTriggerEnter
    /// <summary>
    /// Plays the named object's ParticleSystem when i is 1 and stops it when i is 0; any other
    /// value does nothing. Every call in this class passes 1.
    /// </summary>
    void action_particle(string ob,int i){
        if(i==1){
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        if(i==0){
           GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
        }
       
    }
    /// <summary>
    /// Unlike action_particle, any value other than 1 stops the sound, so 0 and any other number
    /// act alike. Only the first AudioSource on the named object is affected.
    /// </summary>
    void play_sound(string ob,int i){
        
        if(i==1){
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        }
        else{
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
        


    }

    /// <summary>
    /// Sets the enabled flag of the tk2dButton on the named object; the object is looked up by name
    /// each call, so it must be active.
    /// </summary>
    void btn_bool(string ob,bool flag){
		GameObject.Find(ob).GetComponent < tk2dButton>().enabled = flag;
	}
    /// <summary>
    /// Rotates the named object to an absolute z angle over the given seconds with linear easing;
    /// rotate_z is a target, not an amount to add.
    /// </summary>
    void z_rotate(string ob, float rotate_z,float time){
        iTween.RotateTo(GameObject.Find(ob),iTween.Hash("z",rotate_z,"easeType",iTween.EaseType.linear,"time",time));
    }
    /// <summary>
    /// Opening and closing steps in this class come down to collider flags like this one: a
    /// disabled BoxCollider raises no trigger messages, which keeps the steps in order.
    /// </summary>
    void box_collider_bool(string ob,bool flag){
        GameObject.Find(ob).GetComponent<BoxCollider>().enabled=flag;
    }
    /// <summary>
    /// Moves the object in local space to (x, y) over time seconds with linear easing; z is not
    /// passed.
    /// </summary>
    void move_obj(string ob,float x,float y, float time){
		iTween.MoveTo(GameObject.Find(ob),iTween.Hash("x",x,"y" ,y,"easeType",iTween.EaseType.linear,"time" ,time, "islocal", true));
    }
    /// <summary>
    /// Scales only local y toward the target over time seconds, with no x or z given.
    /// </summary>
    void scale_obj(string ob,float y,float time){
		iTween.ScaleTo(GameObject.Find(ob),iTween.Hash("y" ,y,"easeType",iTween.EaseType.linear,"time" ,time, "islocal", true));
	}
    /// <summary>
    /// Assigning transform.parent keeps the object's world position, so its local coordinates
    /// change to match the new parent.
    /// </summary>
    void change_parent(string ob, string parent){
		GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
	}
    /// <summary>
    /// Shows or hides the named sprite; the hint hands are switched both this way and by direct
    /// enabled writes in the branches above.
    /// </summary>
    void sprite_renderer_bool(string ob, bool flag) {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
    }
}
