/*
 * Drives one scripted scene of a sugar factory as a fixed chain of steps: handles and buttons are
 * turned on one at a time, and each step method turns off its own control, plays sounds, particles
 * and iTween motions, and then turns on the next control and hint hand. The step methods have no
 * callers in this class. The ones that return IEnumerator only pause between stages when they run
 * as coroutines. Every scene object is looked up by exact name through GameObject.Find, so
 * renaming or deactivating one breaks the step that uses it. The static packCounter is shared by
 * all packHandle runs and sets which conveyor stage each run plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class sugar_factory2 : MonoBehaviour
{
	public GameObject juiceLayer;
	/// <summary>
	/// Its Image fillAmount is animated by handle3, so the assigned object must carry a UI Image.
	/// </summary>
	public GameObject juiceLayer2;
    public GameObject sugarLayer;
	/// <summary>
	/// Polls every frame so that Escape goes back to the level one build index before the current
	/// one.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	/// <summary>
	/// Static, so it survives scene reloads and is shared by every instance, which is why Start
	/// sets it back to zero.
	/// </summary>
	private static int packCounter = 0;
	// Use this for initialization
	void Start ()
	{
		packCounter = 0;
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
		// Loops the first hint hand back and forth with no time given, so iTween's default
		// duration applies to each pass.
		iTween.MoveTo(GameObject.Find("hand-1"),iTween.Hash("x",-15.77,"y",-0.23,"easeType",iTween.EaseType.linear,"islocal",true,"looptype","loop"));
	}

	/// <summary>
	/// First of three handles. It hands the active button on to "handle (1)" and moves the hint to
	/// the next hand, so the handles can only be pulled in order.
	/// </summary>
	void handle1()
	{
		play_sound("click-blip (1)", 1);
		GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("handle (1)").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("handle").GetComponent<tk2dButton> ().enabled = false;
		iTween.RotateTo(GameObject.Find("handle"),iTween.Hash("z",91,"time",1));
	}



	/// <summary>
	/// Same hand-off as handle1, one step later: it enables "handle (2)" and shows hand-1 (3).
	/// </summary>
	void handle2()
	{
		play_sound ("click-blip (1)", 1);
		GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("handle (2)").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("handle (1)").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("handle (1)"),iTween.Hash("z",91,"time",1));
	}

	/// <summary>
	/// Last handle. It enables no further button itself, so the chain only goes on once hand-1 (4)
	/// appears at the end of this coroutine.
	/// </summary>
	IEnumerator handle3()
	{
		play_sound ("click-blip (1)", 1);GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("handle (2)").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("handle (2)"),iTween.Hash("z",91,"time",1));
		yield return new WaitForSeconds(1);
		// Fills juiceLayer2 in steps of 0.025 with 0.05 s between them, about 40 steps or roughly
		// two seconds, and the last value written is just under 1.
		for (float i=0; i<1f; i += 0.025f)
		{
			yield return new WaitForSeconds(0.05f);
			// Reads the field from the sugar_factory2 on the object named "GameObject", not from
			// this instance.
			GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer2.GetComponent<Image>().fillAmount=i;
		}
		iTween.ScaleTo(GameObject.Find("juice_pot"),iTween.Hash("y",1.025f,"time",8f));
		iTween.ScaleTo(GameObject.Find("juice-layer"),iTween.Hash("x",0.1927356f,"y",0.1898196f,"time",8f));
		// The scale tweens above run for 8 s, so after this 5 s wait the drain below starts with
		// about 3 s of scaling still to go.
		yield return new WaitForSeconds(5);
		// Empties the layer in quarter steps 0.15 s apart, from 0.75 down to 0, about 0.45 s in
		// all.
		GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer2.GetComponent<Image>().fillAmount=0.75f;
		yield return new WaitForSeconds(0.15f);
		GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer2.GetComponent<Image>().fillAmount=0.5f;
		yield return new WaitForSeconds(0.15f);
		GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer2.GetComponent<Image>().fillAmount=0.25f;
		yield return new WaitForSeconds(0.15f);
		GameObject.Find("GameObject").GetComponent<sugar_factory2>().juiceLayer2.GetComponent<Image>().fillAmount=0f;
		// Pans the background over 5 s. The wait after it lets the pan finish before the next hint
		// hand is shown.
		iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-1.45,"time",5,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(5);
		GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled=true;
	}



	/// <summary>
	/// Runs for 8 s in all: the fire grows for 3 s, juice-copy-4 turns half transparent, after 2
	/// more seconds it is opaque again, and after 3 more the fire sound stops.
	/// </summary>
	IEnumerator round()
	{
		play_sound ("click-blip (1)", 1);
		play_sound ("fire (1)", 1);
		GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("fire").GetComponent<SpriteRenderer>().enabled = true;
		iTween.ScaleTo(GameObject.Find("fire"),iTween.Hash("y",1.075f,"time",3f));
		yield return new WaitForSeconds(3f);
		GameObject.Find("juice-copy-4").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0.5f);
		yield return new WaitForSeconds(2f);
		GameObject.Find("juice-copy-4").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		yield return new WaitForSeconds(3f);
		play_sound ("fire (1)", 0);
		// Enables both handlee buttons at once. handlee1 enables handlee2 again when it is
		// pressed.
		GameObject.Find("handlee1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("handlee2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled=true;
	}



	/// <summary>
	/// Pulls the first of the pair and re-enables handlee2, so handlee2 stays usable after handlee1
	/// is pressed.
	/// </summary>
	void handlee1()
	{
		play_sound("click-blip (1)", 1);
		GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("hand-1 (6)").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("handlee1").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("handlee1"),iTween.Hash("z",91,"time",1));
		GameObject.Find("handlee2").GetComponent<tk2dButton>().enabled = true;
	}

	IEnumerator handlee2()
	{
		play_sound("click-blip (1)", 1);
		GameObject.Find("hand-1 (6)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("hand-1 (7)").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("handlee2").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("handlee2"),iTween.Hash("z",91,"time",1));
		// Sugar rises and juice falls over the same 7 s in linear time, so the two changes look
		// linked.
		iTween.ScaleTo(GameObject.Find("sugar_layer"), iTween.Hash("y", 0.3977297f, "time", 7f, "easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("juice_pot"), iTween.Hash("y", 0.6534377, "time", 7f, "easetype", iTween.EaseType.linear));
		// rotator is enabled only after both 7 s tweens have finished.
		yield return new WaitForSeconds(7);
		GameObject.Find("rotator").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Fills three sugar packs in turn. Each cycle is 5 s of filling with the particle and sound
	/// on, then 5 s of conveyor motion, so on-button appears after about 30 s.
	/// </summary>
	IEnumerator handlee3()
	{
		GameObject.Find("handlee3").GetComponent<tk2dButton>().enabled = false; 
		play_sound("click-blip (1)", 1);
		GameObject.Find("hand-1 (8)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("handlee3").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("handlee3"),iTween.Hash("z",91,"time",1));
		GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Play();
		play_sound("suger (1))", 1);
		iTween.ScaleTo(GameObject.Find("sugar_pack"), iTween.Hash("y", 0.4006094, "time", 5, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(5);
		GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Stop();
		play_sound("suger (1))", 0);
		play_sound ("Clik_1 (1)", 1);
		action_particle("Hit_03 (3)",1);
		// After each fill the containers move one slot along: the filled one goes right and the
		// next empty one comes into the fill spot at y -1.63 or x 7.06. For example, Sugar_empty
		// goes to x 7.06, then 8.4, then 9.81.
		iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-9.4,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("Sugar_empty"),iTween.Hash("x", 7.06, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("Sugar_empty (1)"),iTween.Hash("y", -1.63, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(5);
		GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Play();
		play_sound("suger (1))", 1);
		iTween.ScaleTo(GameObject.Find("sugar_pack (1)"), iTween.Hash("y", 0.4006094, "time", 5, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(5);
		GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Stop();
		play_sound("suger (1))", 0);
		play_sound ("Clik_1 (1)", 1);
		action_particle("Hit_03 (3)",1);
		iTween.MoveTo(GameObject.Find("Sugar_empty"),iTween.Hash("x",8.4,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("Sugar_empty (1)"),iTween.Hash("x",7.06,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("Sugar_empty (2)"),iTween.Hash("y",-1.63,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(5);
		GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Play();
		play_sound("suger (1))", 1);
		iTween.ScaleTo(GameObject.Find("sugar_pack (2)"), iTween.Hash("y", 0.4006094, "time", 5, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(5);
		GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Stop();
		play_sound("suger (1))", 0);
		play_sound ("Clik_1 (1)", 1);
		action_particle("Hit_03 (3)",1);
		iTween.MoveTo(GameObject.Find("Sugar_empty (1)"),iTween.Hash("x",8.4,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("Sugar_empty (2)"),iTween.Hash("x",7.06,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("Sugar_empty"),iTween.Hash("x",9.81,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(5);
		GameObject.Find("on-button").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand-1 (9)").GetComponent<SpriteRenderer>().enabled=true;
	}

	/// <summary>
	/// Only swaps controls: the on-button is turned off and handle2 is turned on for packHandle.
	/// </summary>
	void onMachine()
	{
		play_sound("click-blip (1)", 1);
		GameObject.Find("hand-1 (9)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("hand-1 (10)").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("handle2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("on-button").GetComponent<tk2dButton>().enabled = false;
	}

	/// <summary>
	/// The handle2 button is off while a stage plays and only comes back on at the end of stages 1
	/// and 2, so presses cannot overlap. After stage 3 it stays off.
	/// </summary>
	IEnumerator packHandle()
	{
		play_sound("cutting machine (1)", 1);
		play_sound("click-blip (1)", 1);
		GameObject.Find("hand-1 (10)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("handle2").GetComponent<tk2dButton>().enabled = false;
		// Flipping the sprite shows the handle as pressed until the stage sets it back.
		GameObject.Find("handle2").GetComponent<SpriteRenderer>().flipX = true;
		// packCounter counts presses of handle2 across this one coroutine method; each press starts
		// a new coroutine instance, so the count decides which stage of the conveyor this run
		// plays. Values above 3 match no branch and do nothing.
		packCounter++;
		if (packCounter == 1) {
			iTween.MoveTo(GameObject.Find("packed-sugar (1)"), iTween.Hash("x", 11.18, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("Sugar_empty (1)"), iTween.Hash("x", 9.96, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("Sugar_empty (2)"), iTween.Hash("x", 8.34, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(5);
			play_sound ("Clik_1 (1)", 1);
			action_particle("Hit_03 (4)",1);
			GameObject.Find("handle2").GetComponent<SpriteRenderer>().flipX = false;
			GameObject.Find("handle2").GetComponent<tk2dButton>().enabled = true;
		}
		if (packCounter == 2) {
			// packed-sugar (1) moves further right on each stage, from 11.18 to 12.23 to 13.55,
			// while the newer packs take the places it leaves.
			iTween.MoveTo(GameObject.Find("packed-sugar (1)"), iTween.Hash("x", 12.23, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("packed-sugar (2)"), iTween.Hash("x", 11.08, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("Sugar_empty (2)"), iTween.Hash("x", 9.6, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(5);
			play_sound ("Clik_1 (1)", 1);
			action_particle("Hit_03 (4)",1);
			GameObject.Find("handle2").GetComponent<SpriteRenderer>().flipX = false;
			GameObject.Find("handle2").GetComponent<tk2dButton>().enabled = true;
		}
		if (packCounter == 3) {
			iTween.MoveTo(GameObject.Find("packed-sugar"), iTween.Hash("x", 11.18, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("packed-sugar (1)"), iTween.Hash("x", 13.55, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("packed-sugar (2)"), iTween.Hash("x", 12.31, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(5);
			play_sound("cutting machine (1)", 0);
			play_sound ("Clik_1 (1)", 1);
			action_particle("Hit_03 (4)",1);
			GameObject.Find("handle2").GetComponent<SpriteRenderer>().flipX = false;
			// The final stage chains a background pan of 5 s, the truck moving in over 2 s and the
			// rear tyre turning for 5 s, about 17 s after the conveyor move.
			iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-13.9,"time",5,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(5);
			iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 18.99, "time", 2, "easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(2);
			GameObject.Find("front-tyer").GetComponent<Animator>().enabled = false;
			iTween.RotateTo(GameObject.Find("tyer-back"), iTween.Hash("z", 376.99, "time", 5, "easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(5);
			// The pack colliders and the last hint hand are turned on only after the whole closing
			// sequence.
			GameObject.Find("packed-sugar").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("packed-sugar (1)").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("packed-sugar (2)").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("hand-1 (11)").GetComponent<SpriteRenderer>().enabled = true;
			iTween.MoveTo (GameObject.Find("hand-1 (11)"), iTween.Hash ("x", 17.07, "y", -0.24, "time", 1, "easetype",iTween.EaseType.linear,"islocal",true));
		}
	}
	/// <summary>
	/// A pingpong scale would repeat forever, so it is stopped by hand after 3 s, then handlee3 is
	/// enabled.
	/// </summary>
	IEnumerator rotator()
	{
		GameObject.Find("hand-1 (7)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("hand-1 (8)").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("rotator").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("rotator"), iTween.Hash("x", -0.87f, "time", 3f, "looptype", "pingpong"));
		yield return new WaitForSeconds(3);
		iTween.Stop(GameObject.Find("rotator"));
		GameObject.Find("handlee3").GetComponent<tk2dButton>().enabled = true;
		action_particle("Hit_03 (2)",1);
		play_sound("Clik_1 (1)", 1);
	}

	/// <summary>
	/// The button is turned off first. SceneNumber is static, so the value set here is still there
	/// after this scene is unloaded and LoadingScene loads.
	/// </summary>
	void next()
	{
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		LoadingScene.SceneNumber = 2;
		SceneManager.LoadScene("LoadingScene");
	}

	/// <summary>
	/// A flag of 1 plays the named particle system, 0 stops it, and any other value does nothing.
	/// </summary>
	void action_particle(string ob,int i)
	{
		if (i == 1) {
			GameObject.Find(ob).GetComponent<ParticleSystem>().Play ();

		}
		if (i == 0) {
			GameObject.Find(ob).GetComponent<ParticleSystem>().Stop ();

		}
	}

	/// <summary>
	/// A flag of 1 plays the named AudioSource and any other value stops it. If no active object
	/// has that name, Find returns null and this throws.
	/// </summary>
	void play_sound(string ob, int i){
		if (i == 1) {
			GameObject.Find(ob).GetComponent<AudioSource>().Play ();
		} else {
			GameObject.Find(ob).GetComponent<AudioSource>().Stop ();
		}
	}
}
