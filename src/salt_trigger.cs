/*
 * Scripts the salt step through trigger hits, branching on which of three colliders it sits on:
 * salt_collider, machine_collider or salt_empty. The spoon alternates between the first two:
 * entering salt_collider plays a scoop animation, sets GameManager.Instance.spoon_dig and counts
 * the scoop; entering machine_collider empties it, resets positions, clears spoon_dig and reopens
 * salt_collider. After four scoops the machine hit also freezes the spoon, slides bg and enables
 * the on button. On salt_empty, the cap arriving starts the bus and frees the container for
 * dragging, and the bus arriving hides the container and shows the next button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class salt_trigger : MonoBehaviour {
	/// <summary>
	/// Counts the scoops taken so far. It is static, so every copy shares it; Start clears it for
	/// each visit, and only the scoop branch raises it.
	/// </summary>
	private static int col_counter=0;
	/// <summary>
	/// Clears the shared count on each scene load; with the script on several colliders, each Start
	/// writes the same 0.
	/// </summary>
	void Start(){
		col_counter=0;
	}
	/// <summary>
	/// A coroutine, so the waits below spread each animation over time while the game keeps
	/// running.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		if(transform.name=="salt_collider"){
			if(col.gameObject.name=="spoon"){
                Debug.Log("1");
                GameManager.Instance.spoon_dig = true;
                Debug.Log("2");
                Debug.Log("3");
                sprite_renderer_bool("handd",false);
                Debug.Log("4");
                col_counter++;
                Debug.Log("5");
                Debug.Log("col_counter" + col_counter);
                Debug.Log("6");
                // Turning its own collider off stops the spoon starting another scoop until
                // machine_collider turns it back on, so each count matches one trip between the
                // two colliders.
                box_collider_bool("salt_collider",false);
                Debug.Log("7");
                col.gameObject.transform.localPosition=new Vector2(-5.08f, -1.66f);
                Debug.Log("8");
                // Removing the spoon's Drag mid-hold stops the player moving it during the
                // animation, and because OnMouseUp then no longer fires, the spoon is not snapped
                // back to its press position; add_drag restores control once the animation ends.
                drag_destroy("spoon");
                 Debug.Log("9");
                 z_rotate("spoon", 5.5f, 0.5f);
                   Debug.Log("10");
                   move_obj("spoon", -5.54f, -1.79f, 0.5f);
                   Debug.Log("11");
                   // Three half-second moves rock the spoon between the two points before it turns
                   // to z -10.513 and the layer appears; the whole branch takes two seconds.
                   yield return new WaitForSeconds(0.5f);
				move_obj("spoon",-5.08f,-1.66f,0.5f);
				yield return new WaitForSeconds(0.5f);
				move_obj("spoon",-5.54f,-1.79f,0.5f);
                yield return new WaitForSeconds(0.5f);
				z_rotate("spoon",-10.513f,0.5f);
				sprite_renderer_bool("layer",true);
				action_particle("Hit_03",1);
				play_sound("Clik_1 (1)",1);
              yield return new WaitForSeconds(0.5f);
              add_drag("spoon");
               sprite_renderer_bool("hand (1)",true);
            }
		}else if(transform.name=="machine_collider"){
			if(col.gameObject.name=="spoon"){
				sprite_renderer_bool("hand (2)",false);
				// The spoon is placed at the machine before its Drag is removed; the layer then
				// slides in, hides with a particle burst, and a second later spoon and layer are
				// reset to fixed local positions.
				col.gameObject.transform.localPosition=new Vector2(-1.48f,1.95f);
				drag_destroy("spoon");
				move_obj("layer",-0.61f,-0.78f,.5f);
				yield return new WaitForSeconds(0.5f);
				action_particle("Hit_03 (1)",1);
				play_sound("Clik_1 (1)",1);
				sprite_renderer_bool("layer",false);
				yield return new WaitForSeconds(0.5f);
				GameObject.Find("spoon").transform.localPosition=new Vector2(-4.58f,-1.13f);
				GameObject.Find("layer").transform.localPosition=new Vector2(-0.41f,-0.11f);
				// Reopening salt_collider and clearing spoon_dig let the next scoop begin.
				box_collider_bool("salt_collider",true);
				add_drag("spoon");
				sprite_renderer_bool("handd",true);
                GameManager.Instance.spoon_dig = false;
            }
			// Checked on every entry into machine_collider, after the spoon branch's waits.
			// Example: the fourth scoop raises col_counter to 4; when the spoon then reaches the
			// machine, the pour runs and re-adds Drag, and this block stops its tweens and removes
			// Drag again, so the spoon stays put.
			if(col_counter==4){
                iTween.Stop(GameObject.Find("spoon"));
				sprite_renderer_bool("handd",false);
				sprite_renderer_bool("hand (3)",true);
				drag_destroy("spoon");
				move_obj("bg",-0.43f,0f,4f);
				yield return new WaitForSeconds(4f);
				// The on button is enabled only after bg's four-second slide has had time to
				// finish.
				btn_bool("on",true);
			}
		}else if(transform.name=="salt_empty"){
			if(col.gameObject.name=="cap"){
				action_particle("Hit_03 (2)",1);
				play_sound("Clik_1 (1)",1);
				// The cap's Drag is removed before it is tweened onto the container, so a release
				// cannot pull it back.
				drag_destroy("cap");
				move_obj("cap",0.397f,-0.487f,1f);
				yield return new WaitForSeconds(1f);
				move_obj("bus",4.78f,0.4240477f,3f);
				// Made a child of salt_empty so it moves with the container once that becomes
				// draggable.
				change_parent("cap","salt_empty");
				yield return new WaitForSeconds(3f);
				GameObject.Find("tyer").GetComponent<Animator>().enabled=false;
				yield return new WaitForSeconds(1f);
				// salt_empty becomes draggable only after the bus has arrived and tyer's Animator
				// is off; the hand (6) hint then starts looping.
				add_drag("salt_empty");
				sprite_renderer_bool("hand (5)",false);
				iTween.MoveTo(GameObject.Find("hand (6)"),iTween.Hash("x",4.24f,"y",-0.19f,"easeType",iTween.EaseType.linear,"looptype","loop","islocal",true));
			}
			// Dropping the container on the bus ends the step: its Drag goes, its sprites and the
			// cap's are hidden, and a second later the bus moves to local x 12.78 as the next
			// button appears.
			if(col.gameObject.name=="bus"){
				action_particle("Hit_03 (3)",1);
				play_sound("Clik_1 (1)",1);
				drag_destroy("salt_empty");
				sprite_renderer_bool("salt",false);
				sprite_renderer_bool("front",false);
				sprite_renderer_bool("cap",false);
				sprite_renderer_bool("salt_empty",false);
				yield return new WaitForSeconds(1f);
				move_obj("bus",12.78f,0.4240477f,2f);
				sprite_renderer_bool("next",true);
				btn_bool("next",true);
				action_particle("CompltPartical",1);
				play_sound("particle 1 (1)",1);
			}
		}
	}
	void box_collider_bool(string ob,bool flag){
		GameObject.Find(ob).GetComponent<BoxCollider>().enabled=flag;
	}
	void btn_bool(string ob,bool flag){
		GameObject.Find(ob).GetComponent<tk2dButton>().enabled=flag;
	}
	void move_obj(string ob,float x,float y,float time){
		iTween.MoveTo(GameObject.Find(ob),iTween.Hash("x",x,"y",y,"easeType",iTween.EaseType.linear,"time",time,"islocal",true));
	}
	void scale_obj(string ob,float y,float time){
		iTween.ScaleTo(GameObject.Find(ob),iTween.Hash("y",y,"easeType",iTween.EaseType.linear,"time",time));
	}
	void change_parent(string ob,string parent){
		GameObject.Find(ob).transform.parent=GameObject.Find(parent).transform;
	}
	void z_rotate(string ob,float rotate_z,float time){
		iTween.RotateTo(GameObject.Find(ob),iTween.Hash("z",rotate_z,"easeType",iTween.EaseType.linear,"time",time));
	}
	void sprite_renderer_bool(string ob,bool flag){
		GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled=flag;
	}
	/// <summary>
	/// drag_destroy and add_drag are how this script takes the spoon, cap and container away from
	/// the player and hands them back; each add creates a new Drag.
	/// </summary>
	void drag_destroy(string ob){
		Destroy(GameObject.Find(ob).GetComponent<Drag>());
	}
	void add_drag(string ob){
		GameObject.Find(ob).AddComponent<Drag>();
	}
	void action_particle(string ob,int i){
		if(i==1){
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
		}
		if(i==0){
			GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
		}
	}
	void play_sound(string ob,int i){
		if(i==1){
			GameObject.Find(ob).GetComponent<AudioSource>().Play();
		}else{
			GameObject.Find(ob).GetComponent<AudioSource>().Stop();
		}
	}

}
