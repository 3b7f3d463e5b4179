/*
 * Runs a timed decoration sequence as a coroutine when the object named showerr enters the trigger
 * on couple_col. Each of the nine shape-and-topping branches, picked from the shared
 * GameManager.Instance values, follows the same order. It stops and hides the hint hand, disables
 * the trigger's collider, removes the dropped object's Drag component and snaps the object to a
 * start point. It then alternates iTween moves and short waits while showing named sprites,
 * playing a click and firing a particle burst. A finished branch adds one to
 * GameManager.Instance.btn_counter and may enable a tk2dButton. Every object is reached by name
 * through GameObject.Find, so renaming or deactivating one breaks the step that uses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the decorating sequence when the piping tool is dropped on the cake, choosing the pieces
/// by GameManager.Instance.shape (1 butter, 2 chocolate, 3 strawberry) and
/// GameManager.Instance.topping (1 flowers, 2 almonds, 3 trim).
/// </summary>
public class couple_trigger : MonoBehaviour
{
    /// <summary>
    /// This static field is never read here; every branch below reads GameManager.Instance.topping
    /// instead.
    /// </summary>
    static int topping = 3;  //delcare variable for cake select
    /// <summary>
    /// Unity runs this trigger callback as a coroutine because it returns IEnumerator, so each
    /// yield pauses the sequence across frames. A second entry would start a second coroutine
    /// alongside the first. Disabling couple_col's collider before the first wait keeps that from
    /// happening.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
    	// Both names must match: the script reacts only on the object named couple_col, and only
    	// to a collider whose object is named showerr. The later move_obj("showerr", ...) calls
    	// therefore tween that same dropped object, as long as it is the first active match
    	// GameObject.Find returns.
    	if(gameObject.transform.name == "couple_col" && col.gameObject.name=="showerr")
    	{
    		//for strawberry....
    		if(GameManager.Instance.shape==3)
    		{
    			//cake 1
    			if(GameManager.Instance.topping==1)
    			{
    				// The looping hint tween on hand-1 is stopped first; otherwise it would keep
    				// overwriting the reset position on the following frames.
    				iTween.Stop(GameObject.Find("hand-1"));

    				GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

    				sprite_renderer_bool("hand-1",false);

    				// With its BoxCollider off, couple_col fires no further OnTriggerEnter calls,
    				// and nothing in this file turns the collider back on.
    				box_collider_bool("couple_col", false);


	    		    // Drag is removed before any scripted positioning, so it no longer acts on the
	    		    // object while the tweens below run.
	    		    Destroy(col.gameObject.GetComponent<Drag>());

	    			col.gameObject.transform.localPosition = new Vector2(0.88f,-2.44f);

    				// The move takes 2 seconds but the waits are 0.7 each, so flower (0), (1) and
    				// (2) appear at about 0.7, 1.4 and 2.1 seconds. The first two appear while the
    				// object is still sliding.
    				move_obj("showerr",0.88f ,-4.23f ,2);

        			yield return new WaitForSeconds(0.7f);

        			sprite_renderer_bool("flower (0)",true);

                    play_sound("Clik_1 (2)", 1);
	                action_particle("Hit_03", 1);

		  		    yield return new WaitForSeconds(0.7f);

	  			    sprite_renderer_bool("flower (1)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

			        yield return new WaitForSeconds(0.7f);

  			        sprite_renderer_bool("flower (2)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    // The 3 second move is matched by the 3 second wait, so it finishes before the
                    // next move begins.
                    move_obj("showerr",1.63f ,-4.23f , 3);

			        yield return new WaitForSeconds(3f);

                    // This 4 second move keeps running while the last three flowers appear. Three
                    // 0.7 second waits plus the 2 second wait after the branch make about 4.1
                    // seconds, so the tween ends before iTween.Stop is reached.
                    move_obj("showerr",1.4f, -3.45f , 4);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (3)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    // Flower (7) appears silently; the click and burst that follow the next wait
                    // go with flower (6).
                    sprite_renderer_bool("flower (7)",true);

                    yield return new WaitForSeconds(0.7f);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    sprite_renderer_bool("flower (6)",true);

    				// Each completed branch adds exactly one to the shared counter, whatever the
    				// shape or topping.
    				GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
    				// Topping 1 enables the tk2dButton on badaam, topping 2 enables the one on
    				// gulaab, and topping 3 enables neither.
    				btn_bool("badaam",true);
	    		}
    			//cake2
    			if(GameManager.Instance.topping==2)
    			{
                    // Same setup as topping 1, with the almond sprites in place of the flowers.
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(0.88f,-2.44f);

                    move_obj("showerr",0.88f ,-4.23f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (0)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    // Almond (1) appears without a click or particle; only every other almond gets
                    // them here.
                    sprite_renderer_bool("almond (1)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (2)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    move_obj("showerr",1.63f ,-4.23f , 3);

                    yield return new WaitForSeconds(3f);

                    // This last move lasts 2 seconds. It is done within the 0.7 + 0.7 + 2 seconds
                    // that follow before the tween is stopped.
                    move_obj("showerr",1.4f, -3.45f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (3)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (4)",true);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                    btn_bool("gulaab",true);
    			}
    			//cake 3
    			if(GameManager.Instance.topping==3)
    			{
                    // Same setup again with the decoration sprites. This branch counts its
                    // completion but enables no button.
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(0.88f,-2.44f);

                    move_obj("showerr",0.88f ,-4.23f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (0)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (1)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (2)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    // Move and wait are both 3 seconds here, as in the other strawberry branches.
                    move_obj("showerr",1.63f ,-4.23f , 3);
                    yield return new WaitForSeconds(3f);

                    move_obj("showerr",1.4f, -3.45f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (3)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (4)",true);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
    			}
                // This runs for any topping under this shape, even one with no matching block, and
                // then parks the tool off to the side.
                yield return new WaitForSeconds(2f);

                // Stopping any tween still on showerr keeps it from pulling the object away from
                // the parking spot set on the next line.
                iTween.Stop (GameObject.Find("showerr")); 
                col.gameObject.transform.localPosition = new Vector2 (3.4f, -2.12f);


    		}


            //for butter...
            if(GameManager.Instance.shape==1)
            {
                // Butter uses its own start point (0.71, -3.16) and path; only the hand-1 reset
                // and the final parking spot are shared with the other shapes.
                if (GameManager.Instance.topping == 1) {
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(0.71f,-3.16f);

                    // This 2 second slide overlaps the first two pieces, which appear at 0.7 and
                    // 1.4 seconds.
                    move_obj("showerr",1.35f ,-4.14f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (8)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (9)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (7)",true);

                    // The second move starts at about 2.1 seconds, just after the first 2 second
                    // slide has ended.
                    move_obj("showerr", 2.16f, -3.25f ,2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (10)",true);
                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                    btn_bool("badaam",true);
                }

                // Butter with topping 2 shows almond (5) to (7) and moves only once more, with no
                // wait after that move.
                if(GameManager.Instance.topping==2)
                {
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(0.71f,-3.16f);

                    move_obj("showerr",1.35f ,-4.14f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (5)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (6)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (7)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    // Nothing waits on this 2 second move inside the branch. It and the 2 second
                    // wait after the branch end at about the same time, and iTween.Stop then ends
                    // whatever is left.
                    move_obj("showerr", 2.16f, -3.25f ,2);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                    btn_bool("gulaab",true);
                }

                // Butter with topping 3 shows decoration (5) to (7) and enables no button.
                if (GameManager.Instance.topping == 3) {
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(0.71f,-3.16f);

                    move_obj("showerr",1.35f ,-4.14f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (5)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (6)",true);

                    // This move starts at 1.4 seconds, while the first 2 second slide is still
                    // running. The new MoveTo on the same object takes over from there.
                    move_obj("showerr", 2.16f, -3.25f ,2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (7)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                }
                // As in the other shapes, this wait and the parking step also run when the topping
                // matched no block.
                yield return new WaitForSeconds(2f);

                iTween.Stop (GameObject.Find("showerr")); 
                col.gameObject.transform.localPosition = new Vector2 (3.4f, -2.12f);
            }


            //for chocolate....
            if(GameManager.Instance.shape==2)
            {
                // Chocolate snaps the object to (1.61, -2.83) and uses three moves. The middle
                // move lasts 1 second and the others 2.
                if(GameManager.Instance.topping == 1)
                {
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(1.61f,-2.83f);

                    move_obj("showerr",0.86f ,-4.54f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (11)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (12)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (13)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    // At 2.1 seconds the first 2 second slide has finished, and this shorter 1
                    // second move to x 2.41 begins.
                    move_obj("showerr",2.41f ,-4.58f , 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (14)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("flower (15)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    // Flower (16) appears after 1 second, halfway through this 2 second move. The
                    // move then completes during the 2 second wait after the branch.
                    move_obj("showerr",1.62f ,-3.03f , 2);

                    yield return new WaitForSeconds(1f);

                    sprite_renderer_bool("flower (16)",true);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                    btn_bool("badaam",true);
                }

                // Chocolate with topping 2 shows almond (8) to (13) and ends with two 1 second
                // waits instead of one.
                if(GameManager.Instance.topping==2)
                {
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(1.61f,-2.83f);

                    move_obj("showerr",0.86f ,-4.54f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (8)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (9)",true);

                    // This move starts at 1.4 seconds, while the first 2 second slide is still
                    // running.
                    move_obj("showerr",2.41f ,-4.58f , 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (10)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("almond (11)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    move_obj("showerr",1.62f ,-3.03f , 2);

                    yield return new WaitForSeconds(1f);

                    sprite_renderer_bool("almond (12)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    yield return new WaitForSeconds(1f);

                    sprite_renderer_bool("almond (13)",true);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                    btn_bool("gulaab",true);
                }

                // Chocolate with topping 3 shows decoration (8) to (11). Its first piece appears
                // without a click or particle, and the branch enables no button.
                if (GameManager.Instance.topping == 3) {
                    iTween.Stop(GameObject.Find("hand-1"));

                    GameObject.Find("hand-1").transform.localPosition = new Vector2(1.89f,1.42f);

                    sprite_renderer_bool("hand-1",false);

                    box_collider_bool("couple_col", false);

                    Destroy(col.gameObject.GetComponent<Drag>());

                    col.gameObject.transform.localPosition = new Vector2(1.61f,-2.83f);

                    move_obj("showerr",0.86f ,-4.54f , 2);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (8)",true);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (9)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);

                    move_obj("showerr",2.41f ,-4.58f , 1);

                    yield return new WaitForSeconds(0.7f);

                    sprite_renderer_bool("decoration (10)",true);

                    play_sound("Clik_1 (2)", 1);
                    action_particle("Hit_03", 1);
                    yield return new WaitForSeconds(0.7f);

                    move_obj("showerr",1.62f ,-3.03f , 2);

                    yield return new WaitForSeconds(1f);

                    sprite_renderer_bool("decoration (11)",true);

                    GameManager.Instance.btn_counter = GameManager.Instance.btn_counter+1;
                }
                yield return new WaitForSeconds(2f);

                // Parks the object at (3.4, -2.12), the same spot used after the other two shapes.
                iTween.Stop (GameObject.Find("showerr")); 
                col.gameObject.transform.localPosition = new Vector2 (3.4f, -2.12f);

            }
    	}
    }

    /// <summary>
    /// Like every helper below, this looks the object up by name each call. GameObject.Find returns
    /// null for a missing or inactive object, and the component access then throws a
    /// NullReferenceException.
    /// </summary>
    void box_collider_bool(string ob ,bool flag)
    {
        //-- method to accept string and enabled
        GameObject.Find (ob).GetComponent<BoxCollider>().enabled = flag;
    }
    void btn_bool(string ob ,bool flag)
    {
        //-- method to accept string and enabled
        GameObject.Find (ob).GetComponent<tk2dButton>().enabled = flag;
    }

    /// <summary>
    /// With islocal true, x and y are local coordinates, and the z axis is not part of the move.
    /// The linear ease gives constant speed over time seconds.
    /// </summary>
    void move_obj(string ob, float x, float y, float time)
    {
        //--- method to move the object
        iTween.MoveTo (GameObject.Find (ob), iTween.Hash ("x", x,"y",y,"easeType", iTween.EaseType.linear ,"time",time,"islocal",true));
    }
    /// <summary>
    /// Only the y scale is given, so x and z scale are not part of the tween.
    /// </summary>
    void scale_obj(string ob,float y, float time)
    {
        //--- method to scale the object
        iTween.ScaleTo (GameObject.Find (ob), iTween.Hash ("y",y,"easeType", iTween.EaseType.linear ,"time",time));
    }
    /// <summary>
    /// Assigning transform.parent keeps the object's world position, so its local coordinates
    /// change to match the new parent.
    /// </summary>
    void change_parent(string ob ,string parent)
    {
    	//-- method to accept string and change to another parent
    	GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }
    /// <summary>
    /// RotateTo takes a target z angle, not an offset, so calling it twice with the same value
    /// leaves the object where it is.
    /// </summary>
    void z_rotate(string ob , float rotate_z , float time)
    {
        //-- method to accept string ,rotate_z and time
    	iTween.RotateTo(GameObject.Find(ob),iTween.Hash("z",rotate_z,"easeType", iTween.EaseType.linear , "time", time));
    }

    /// <summary>
    /// Turning off only the SpriteRenderer hides the sprite but leaves the object active, so
    /// GameObject.Find can still reach it later.
    /// </summary>
    void sprite_renderer_bool(string ob , bool flag)
    {
        //-- method to accept string and disabled
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled  = flag;
    }
    /// <summary>
    /// 1 plays the particle system and 0 stops it; any other value does nothing.
    /// </summary>
    void action_particle(string ob, int i)
    {
        if (i == 1) {
        GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        if (i == 0) {
        GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
        } 
    }
    /// <summary>
    /// Unlike action_particle, only 1 plays; every other value, not just 0, stops the AudioSource.
    /// </summary>
    void play_sound(string ob, int i)
    {
        if (i == 1) {
        GameObject.Find(ob).GetComponent<AudioSource>().Play();
        } else {
        GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
    }
}
