/*
 * Runs a timed pour sequence when the object named bowl (1) enters this trigger, but only if this
 * object is named bowl_trigger_2. It hides one hand sprite, removes the bowl's Drag component and
 * tilts the bowl. While particles and sound play, it stretches the juice and milk objects, then
 * rights the bowl, slides bg and enables the round button. Each helper finds its target by name
 * with GameObject.Find on every call.
 */
using UnityEngine;
using System.Collections;

public class bowl_2_trigger : MonoBehaviour
{
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so each wait pauses the sequence
	/// without stalling the frame.
	/// </summary>
	private IEnumerator OnTriggerEnter(Collider col)
	{
		
		if (gameObject.transform.name == "bowl_trigger_2" && col.gameObject.name == "bowl (1)") {
			sprite_renderer_bool("hand (4)", false);
			drag_destroy ("bowl (1)");
			col.gameObject.transform.localPosition = new Vector2 (-3.12f, 1.77f);
			z_rotate ("bowl (1)", -44.5f, 1f);
			// The 1 s wait matches the 1 s tilt tween, so pouring starts once the bowl is tilted.
			yield return new WaitForSeconds (1f);
			GameObject.Find ("bowl_particle").GetComponent<ParticleSystem> ().Play ();
			play_sound ("liquid pour (1)", 1);
			scale_obj ("juice-copy-44", 0.7090778f, 2f);
			scale_obj ("juice-copy-4", 0.2189102f, 2f);
			scale_obj ("milk", 0.6759997f, 2f);
			// Waits out the 2 s scale tweens before righting the bowl.
			yield return new WaitForSeconds (2f);
			z_rotate ("bowl (1)", 0, 1f);
			col.gameObject.transform.localPosition = new Vector2 (-7.07f, -0.84f);
			GameObject.Find ("bowl_particle").GetComponent<ParticleSystem> ().Stop ();
			play_sound ("liquid pour (1)", 0);
			action_particle ("Hit_03 (1)", 1);
			play_sound ("Clik_1 (1)", 1);
			yield return new WaitForSeconds (0.5f);
			move_obj ("bg", -1.1f, 0, 4);
			// Matches the 4 s bg move before the button is enabled.
			yield return new WaitForSeconds (4f);
			btn_bool ("round",true);
			sprite_renderer_bool("hand (5)", true);
		}
	}

	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so these helpers then
	/// throw.
	/// </summary>
	private void box_collider_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<BoxCollider> ().enabled= flag;
	}
	private void btn_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<tk2dButton> ().enabled= flag;
	}
	private void  move_obj(string ob,float x, float y,float time){
		iTween.MoveTo (GameObject.Find (ob),iTween.Hash("x",x,"y",y,"easeType",iTween.EaseType.linear, "time",time,"islocal",true));
	}
	private void  scale_obj(string ob,float y,float time){
		iTween.ScaleTo (GameObject.Find (ob),iTween.Hash("y",y,"easeType",iTween.EaseType.linear, "time",time));
	}

	private void change_parent(string ob,string parent){
		GameObject.Find (ob).transform.parent =GameObject.Find(parent).transform;
	}
	private void z_rotate(string ob,float rotate_z,float time){
		iTween.RotateTo (GameObject.Find (ob), iTween.Hash("z",rotate_z,"easeType",iTween.EaseType.linear,"time",time));
	}
	private void sprite_renderer_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<SpriteRenderer> ().enabled= flag;
	}
	private void drag_destroy(string ob){
		Destroy (GameObject.Find (ob).GetComponent<Drag>());
	}
	private void add_drag(string ob){
		GameObject.Find (ob).AddComponent<Drag> ();
	}
	/// <summary>
	/// Only 0 and 1 act here, whereas play_sound stops on any value other than 1.
	/// </summary>
	private void action_particle(string ob,int i){
		if (i == 1) {
			GameObject.Find (ob).GetComponent<ParticleSystem> ().Play ();
		}
		if (i == 0) {
			GameObject.Find (ob).GetComponent<ParticleSystem> ().Stop ();
		}
	}
	private void play_sound(string ob,int i){
		if (i == 1) {
			GameObject.Find (ob).GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find (ob).GetComponent<AudioSource> ().Stop ();
		}
	}
}
