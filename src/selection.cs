/*
 * Runs the shape selection screen: Start plays a 3 s conveyor intro and then enables the house,
 * heart and couple buttons. Each button handler disables all three buttons, writes its shape code
 * into GameManager.Instance.shape and moves on to Mixing, either directly or through LoadingScene.
 * Escape goes back one scene by build index at any time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class selection : MonoBehaviour {
	public AudioSource belt_sound;
	public AudioSource click_sound;



	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {		
			// loadedLevel - 1 is the previous scene in build order; for example, from index 3 this
			// loads index 2.
			Application.LoadLevel (Application.loadedLevel - 1);
		}

	}
	// Use this for initialization
	IEnumerator Start () {

		
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.TOP_CENTER);
		belt_sound.Play ();
		iTween.MoveTo (GameObject.Find ("lines"), iTween.Hash ("x", 0.03, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("below_lines1"), iTween.Hash ("x", 0.06, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("below_lines"), iTween.Hash ("x", 10.06, "time", 3f, "easetype", iTween.EaseType.linear));

		// FindWithTag returns a single object with the bolt tag, so only one bolt turns.
		iTween.RotateTo (GameObject.FindWithTag ("bolt"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nut1"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nut1 (1)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nut1 (2)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nut1 (3)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nut1 (4)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nutback (1)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nutback (2)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nutback (3)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("nutback (4)"), iTween.Hash ("z", -291.86, "time", 3f, "easetype", iTween.EaseType.linear));

		// Matches the 3 s length of every tween above, so the belt sound stops and the buttons
		// open as the belt halts.
		yield return new WaitForSeconds(3f);


		belt_sound.Stop ();
		btn_bool ("house-shape",true);
		btn_bool ("heart-shape",true);
		btn_bool ("couple-shape",true);

	}
	void house_shape()
	{
		click_sound.Play ();
		action_particle ("Hit_03 (1)",1);
		// All three buttons are disabled, so a second tap cannot pick another shape while the
		// scene changes.
		btn_bool ("house-shape",false);
		btn_bool ("heart-shape",false);
		btn_bool ("couple-shape",false);
		// Shape codes: heart 1, house 2, couple 3.
		GameManager.Instance.shape = 2;
		// LoadLevel goes straight to Mixing, with no loading screen.
		Application.LoadLevel ("Mixing");

	}
	void heart_shape()
	{
		click_sound.Play ();
		action_particle ("Hit_03 (2)",1);
		btn_bool ("house-shape",false);
		btn_bool ("heart-shape",false);
		btn_bool ("couple-shape",false);
		GameManager.Instance.shape = 1;
		Application.LoadLevel ("Mixing");
	}
	void couple_shape()
	{
		click_sound.Play ();
		action_particle ("Hit_03 (3)",1);
		btn_bool ("house-shape",false);
		btn_bool ("heart-shape",false);
		btn_bool ("couple-shape",false);
		GameManager.Instance.shape = 3;
		// Only the couple shape passes through LoadingScene, with SceneNumber set just before.
		LoadingScene.SceneNumber = 2;
		SceneManager.LoadScene ("LoadingScene");
	}
	void box_collider_bool(string ob, bool flag)
	{
		GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;
	}
	void btn_bool(string ob, bool flag)
	{
		GameObject.Find (ob).GetComponent<tk2dButton> ().enabled = flag;
	}

	void move_obj(string ob, float x,float y, float time)
	{
		iTween.MoveTo(GameObject.Find(ob),iTween.Hash("x",x,"y",y,"easeType",iTween.EaseType.linear,"time",time,"islocal",true));
	}
	void scale_obj(string ob, float y, float time)
	{
		iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y",y, "easeType",iTween.EaseType.linear,"time",time));
	}
	void change_parent(string ob, string parent)
	{
		GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
	}
	void z_rotate(string ob, float rotate_z, float time)
	{
		iTween.RotateTo(GameObject.Find(ob),iTween.Hash("z", rotate_z,"easeType", iTween.EaseType.linear,"time",time));
	}
	void sprite_renderer_bool(string ob, bool flag)
	{
		GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
	}
	/// <summary>
	/// An i of 1 plays, 0 stops, and any other value does nothing.
	/// </summary>
	void action_particle(string ob,int i)
	{
		if (i == 1) {
			GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
		}
		if (i == 0) {
			GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
		}
	}

}
