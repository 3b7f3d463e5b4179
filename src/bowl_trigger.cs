/*
 * Plays the bowl's ingredient animations when a dragged item enters its trigger. OnTriggerEnter
 * runs as a coroutine. It acts only when its own object is named bowl_trigger, then picks a branch
 * by the entering object's name. Each branch snaps the item into place, removes its Drag component
 * and runs a timed sequence of iTween tilts and moves, particles, sounds and scaling through the
 * name-based helpers at the bottom. Every branch hides hand-1 at the start, and by its end it
 * enables the rotater button and shows hand (2).
 */
using UnityEngine;
using System.Collections;

public class bowl_trigger : MonoBehaviour {
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so each yield pauses only this
	/// sequence. A second item entering meanwhile starts its own sequence in parallel.
	/// </summary>
	private IEnumerator OnTriggerEnter(Collider col){
		// The guard checks this object's own name, so the script does nothing on contact when it
		// is attached to any other object.
		if (transform.gameObject.name=="bowl_trigger") {
            // The item names differ, so at most one branch runs per contact. Milk timeline: tilt
            // for 1 s, pour from t=1, fill from t=2 to t=5, stand back up by t=6, then slide away
            // over 1 s.
            if (col.gameObject.name == "milk-bottle3") {
                sprite_renderer_bool("hand-1", false);
                Debug.Log ("colllll");
				// Snapping to world (-3.2, 1.49, 0) makes the pour start from the same spot
				// wherever the item touched the bowl.
				col.gameObject.transform.position=new Vector3(-3.2f,1.49f,0);
				// Destroy removes the Drag component at the end of this frame, and no code here
				// adds it back.
				Destroy(col.gameObject.GetComponent<Drag>());
                //switch on particle + milk scalin
                iTween.RotateTo(GameObject.Find("milk-bottle3"),iTween.Hash("z",-67.82,"time",1,"easetype",iTween.EaseType.linear));
                // The 1 s wait matches the 1 s tilt, so particles start once the bottle reaches z
                // -67.82.
                yield return new WaitForSeconds (1);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
                play_sound("liquid_pouring (1)",1);
                yield return new WaitForSeconds(1);
                // Only the y scale of the separate milk object changes, to 0.8891642 over 3 s. The
                // 3 s wait below lets it finish before the pour stops.
                scale_obj("milk",0.8891642f,3);
                yield return new WaitForSeconds(3);
                action_particle("Hit_03",1);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
                play_sound("liquid_pouring (1)",0);
                // The interactive part of the step ends here. The bottle still returns to z 0 and
                // then moves to x -5.78.
                btn_bool("rotater",true);
                sprite_renderer_bool("hand (2)",true);
				iTween.RotateTo(GameObject.Find("milk-bottle3"),iTween.Hash("z",0,"time",1,"easetype",iTween.EaseType.linear));
                yield return new WaitForSeconds(1);
				// MoveTo given only x keeps the current y, so the bottle slides left at y 1.49.
				iTween.MoveTo(GameObject.Find("milk-bottle3"),iTween.Hash("x",-5.78,"time",1f,"easetype",iTween.EaseType.linear));
			}
			// Sugar follows the milk timing but tilts col.gameObject directly. It also scales
			// sugar_pack to x 0.3589078, y 0.1111909 over one 4 s wait instead of filling the milk
			// object.
			if(col.gameObject.name=="sugarpack"){
                sprite_renderer_bool("hand-1", false);
                Debug.Log ("colllll");
				col.gameObject.transform.position=new Vector3(-3.2f,1.49f,0);
				Destroy(col.gameObject.GetComponent<Drag>());
                iTween.RotateTo(col.gameObject,iTween.Hash("z",-67.82,"time",1,"easetype",iTween.EaseType.linear));
                //switch on particle + scaling
                yield return new WaitForSeconds (1);
                GameObject.Find("Particle System (1)").GetComponent<ParticleSystem>().Play();
                play_sound("drop (1)",1);
                iTween.ScaleTo(GameObject.Find("sugar_pack"),iTween.Hash("x",0.3589078,"y",0.1111909,"easetype",iTween.EaseType.linear,"time",4f));
                yield return new WaitForSeconds(4);
                action_particle("Hit_03",1);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("Particle System (1)").GetComponent<ParticleSystem>().Stop();
                play_sound("drop (1)",0);
                btn_bool("rotater",true);
                sprite_renderer_bool("hand (2)",true);

				iTween.RotateTo(GameObject.Find("sugarpack"),iTween.Hash("z",0,"time",1,"easetype",iTween.EaseType.linear));
                yield return new WaitForSeconds(1);
				iTween.MoveTo(GameObject.Find("sugarpack"),iTween.Hash("x",-5.78,"time",1f,"easetype",iTween.EaseType.linear));
			}
			// Flour tilts over 2 s instead of 1. During a single 4 s wait it scales
			// packing-flour-front-layer and also sets the milk object's y scale to 0.9682976 over
			// 2 s.
			if(col.gameObject.name=="Group-4-copy-2"){
                sprite_renderer_bool("hand-1", false);
                col.gameObject.transform.position=new Vector3(-3.2f,1.49f,0);
				Destroy(col.gameObject.GetComponent<Drag>());
                iTween.RotateTo(col.gameObject,iTween.Hash("z",-67.82,"time",2,"easetype",iTween.EaseType.linear));
                //switching on particle + scaling
                yield return new WaitForSeconds (2);
                GameObject.Find("Particle System (2)").GetComponent<ParticleSystem>().Play();
                play_sound("drop (1)",1);
                iTween.ScaleTo(GameObject.Find("packing-flour-front-layer"),iTween.Hash("x",0.9802315,"y",0.2136957f,"easetype",iTween.EaseType.linear,"time",4f));
                scale_obj("milk",0.9682976f,2);
                yield return new WaitForSeconds(4);
                action_particle("Hit_03",1);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("Particle System (2)").GetComponent<ParticleSystem>().Stop();
                play_sound("drop (1)",0);
                // Only this branch disables the bowl's own BoxCollider, so after the flour step
                // this trigger receives no further enter events. It also enables rotater only
                // after the return move, later than the other branches do.
                gameObject.GetComponent<BoxCollider>().enabled=false;
				iTween.RotateTo(GameObject.Find("Group-4-copy-2"),iTween.Hash("z",0,"time",1,"easetype",iTween.EaseType.linear));
                yield return new WaitForSeconds(1);
				iTween.MoveTo(GameObject.Find("Group-4-copy-2"),iTween.Hash("x",-5.78,"time",1f,"easetype",iTween.EaseType.linear));
                btn_bool("rotater", true);
                sprite_renderer_bool("hand (2)",true);
            }
            // Cheese has no tilt or particles. It is placed at local (-1.35, 1.49) and slid to
            // local y -0.99 in 1 s, with rotater enabled before the wait instead of after.
            if (col.gameObject.name == "cheez") {
                sprite_renderer_bool("hand-1", false);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition=new Vector2(-1.35f,1.49f);
                move_obj("cheez",-1.35f, -0.99f, 1);
                play_sound("liquid pour (2)", 1);
                btn_bool("rotater",true);
                yield return new WaitForSeconds(1);
                play_sound("liquid pour (2)", 0);
                action_particle("Hit_03", 1);
                play_sound("Clik_1 (1)", 1);
                sprite_renderer_bool("hand (2)",true);
            }
            // Oil and cream share one timing: tilt for 1 s, pour for 3 s, pause 0.5 s, stand up
            // over 1 s, then move to local (-5.7, 1.53).
            if (col.gameObject.name == "oil_") {
                sprite_renderer_bool("hand-1", false);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(-2.44f,1.53f);
                z_rotate("oil_",-74f,1);
                yield return new WaitForSeconds(1);
                GameObject.Find("oil_particle").GetComponent<ParticleSystem>().Play();
                play_sound("liquid_pouring (1)",1);
                yield return new WaitForSeconds(3);
                action_particle("Hit_03",1);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("oil_particle").GetComponent<ParticleSystem>().Stop();
                play_sound("liquid_pouring (1)",0);
                yield return new WaitForSeconds(0.5f);
                z_rotate("oil_",0,1);
                yield return new WaitForSeconds(1);
                move_obj("oil_",-5.7f,1.53f,1);
                btn_bool("rotater",true);
                sprite_renderer_bool("hand (2)",true);

            }
            if (col.gameObject.name == "cream_box") {
                sprite_renderer_bool("hand-1", false);
                Debug.Log("collll");
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(-2.40f, 1.43f);
                z_rotate("cream_box",-62.54f,1);
                yield return new WaitForSeconds(1);
                GameObject.Find("cream_particle").GetComponent<ParticleSystem>().Play();
                play_sound("liquid pour (1)",1);
                yield return new WaitForSeconds(3);
                action_particle("Hit_03",1);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("cream_particle").GetComponent<ParticleSystem>().Stop();
                play_sound("liquid pour (1)",0);
                yield return new WaitForSeconds(0.5f);
                z_rotate("cream_box", 0, 1);
                yield return new WaitForSeconds(1);
                move_obj("cream_box", -5.7f, 1.53f, 1);
                btn_bool("rotater",true);
                sprite_renderer_bool("hand (2)",true);
            }
            // Salt scales the salt object's y to 0.03566987 over 2 s inside a 3 s wait, and moves
            // out further than the others, to local x -10.58.
            if (col.gameObject.name == "salt_") {
                sprite_renderer_bool("hand-1", false);
                Debug.Log("collll");
                sprite_renderer_bool("hand-1",false);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(-2.45f,1.51f);
                z_rotate("salt_",-67.91f,1);
                yield return new WaitForSeconds(1);
                GameObject.Find("salt_particle").GetComponent<ParticleSystem>().Play();
                play_sound("drop (1)",1);
                scale_obj("salt",0.03566987f, 2);
                yield return new WaitForSeconds(3);
                action_particle("Hit_03",1);
                play_sound("drop (1)",0);
                play_sound("Clik_1 (1)",1);
                GameObject.Find("salt_particle").GetComponent<ParticleSystem>().Stop();
                yield return new WaitForSeconds(0.5f);
                z_rotate("salt_", 0, 1);
                yield return new WaitForSeconds(1);
                move_obj("salt_", -10.58f, 1.43f, 1);
                btn_bool("rotater",true);
                sprite_renderer_bool("hand (2)",true);
                sprite_renderer_bool("hand (2)",true);
            }
        }
    }
		/// <summary>
		/// Every helper finds its target with GameObject.Find on each call. Find returns only
		/// active objects, so an inactive or misnamed target, or one without the component, makes
		/// the call throw.
		/// </summary>
		void box_collider_bool(string ob,bool flag){
		GameObject.Find(ob).GetComponent<BoxCollider>().enabled=flag;
	}
    void btn_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<tk2dButton>().enabled = flag;
    }
    /// <summary>
    /// Tweens x and y in local space with linear easing, leaving z as it is.
    /// </summary>
    void move_obj(string ob,float x,float y,float time){
        iTween.MoveTo(GameObject.Find(ob),iTween.Hash("x",x,"y",y,"easeType",iTween.EaseType.linear,"time",time,"islocal",true));
	}
    /// <summary>
    /// Tweens only the y scale; x and z keep their current values.
    /// </summary>
    void scale_obj(string ob, float y, float time)
    {
        iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time));
    }

    void change_parent(string ob, string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }
    /// <summary>
    /// Sets an absolute world z angle. For example, -74 followed by 0 tilts the oil and then stands
    /// it up again.
    /// </summary>
    void z_rotate(string ob,float rotate_z,float time){
		iTween.RotateTo(GameObject.Find(ob),iTween.Hash("z",rotate_z,"easeType",iTween.EaseType.linear,"time",time));
			
	}
    void sprite_renderer_bool(string ob,bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled=flag;
    }
    void drag_destroy(string ob)
    {
        Destroy(GameObject.Find(ob).GetComponent<Drag>());
    }
    void add_drag(string ob)
    {
        GameObject.Find(ob).AddComponent<Drag>();
    }
    /// <summary>
    /// Plays on 1 and stops on 0; any other value does nothing.
    /// </summary>
    void action_particle(string ob, int i)
    {
        if (i == 1)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        if (i == 0)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
        }
    }
    /// <summary>
    /// Plays only for 1; every other value, not just 0, stops the source.
    /// </summary>
    void play_sound(string ob, int i)
    {
        if (i == 1)
        {
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
    }
}
