/*
 * Runs the title screen. Start plays a timed intro and then starts the drain. Update uses two
 * flags: chocoFlag fills the chocolate bar and the heart from 0.01 up to full, then shows layer_2,
 * and chocoDrainFlag empties the bar again. The helpers look objects up by name with
 * GameObject.Find, which only finds active objects, so a missing name makes the call throw.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class main : MonoBehaviour {
	public GameObject chEyes;
	bool chocoLayerFlag;
	/// <summary>
	/// Shared by the fill and the drain. It moves 0.01 per frame, so the speed depends on frame
	/// rate: about 100 frames from empty to full.
	/// </summary>
	float fill=0.01f;
	public GameObject layerChoco;
	public GameObject heart;
	bool chocoFlag = true;

	/// <summary>
	/// Set only by Start, after its waits, to begin the drain in Update.
	/// </summary>
	bool chocoDrainFlag ;
	public AudioSource particle_sound;


	// Use this for initialization
	IEnumerator Start ()
	{

		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);



		iTween.MoveTo (GameObject.Find ("tittle"), iTween.Hash ("x", -2.28, "time", 1, "easetype", iTween.EaseType.linear));
		// This wait matches the 1 s title slide, so the sounds and the sparkle start as the title
		// lands.
		yield return new WaitForSeconds (1f);


		play_sound ("particle (1)", 1);
		play_sound ("welcome to wedding cake factory (1)", 1);
		action_particle ("Hit_03", 1);
		particle_sound.Play ();



		StartCoroutine (eyeClose ());
		Debug.Log ("fdfffs");
		iTween.MoveTo (GameObject.Find ("texture-machine1"), iTween.Hash ("x", 1.81, "speed", 0.8, "easetype", iTween.EaseType.linear));
		// The two waits together put the drain 7 s after the machine starts moving, about 8 s
		// after Start begins.
		yield return new WaitForSeconds (3f);
		yield return new WaitForSeconds (4f);	
		chocoDrainFlag = true;
	}

	void Update()
	{
		if(chocoFlag)
		{
			layerChoco.GetComponent<Image> ().fillAmount = fill;
			heart.GetComponent<Image> ().fillAmount  = fill;
			fill = fill + 0.01f;
			// Image clamps fillAmount to 0..1, so once fill passes 1 this reads exactly 1, even
			// though fill is built from float steps and never equals 1.
			if (layerChoco.GetComponent<Image> ().fillAmount == 1) {
				chocoFlag = false;
				chocoLayerFlag =true;
			}

			// Raised just above in the same frame, so layer_2 is shown and its 5 s scale tween is
			// started once.
			if (chocoLayerFlag) {
				Debug.Log ("lattt");
				GameObject.Find ("layer_2").GetComponent<SpriteRenderer> ().enabled = true;
				iTween.ScaleTo (GameObject.Find ("layer_2"), iTween.Hash ("x",1.026247, "y", 0.7431, "time", 5,"easetype", iTween.EaseType.linear));
				chocoLayerFlag = false;
			}
		}
		if (chocoDrainFlag) {
			Debug.Log (fill+string.Empty);
			// Only the chocolate bar drains and the heart stays full. fill goes below 0, the clamp
			// gives 0, and that ends the drain.
			layerChoco.GetComponent<Image> ().fillAmount = fill;
			fill = fill - 0.01f;
			if (layerChoco.GetComponent<Image> ().fillAmount == 0) {
				chocoDrainFlag = false;
			}
		}

	}
	/// <summary>
	/// Each run waits 1 s, flips chEyes, then starts a fresh copy of itself and ends, so one blink
	/// loop runs for the life of this object.
	/// </summary>
	IEnumerator eyeClose()
	{
		Debug.Log (chEyes.active+string.Empty);
			yield return new WaitForSeconds (1f);
			chEyes.SetActive (!chEyes.active);
			StartCoroutine (eyeClose ());
		
	}
	IEnumerator play()
	{
		TeldetixAli.ShowInterstitial ();

		play_sound ("click-blip (1)", 1);
		// The button is disabled first, so a second tap during the 2 s wait cannot start another
		// load.
		btn_bool ("play-button",false);
			action_particle ("Spiral_02.1.2 Fairydust", 1);
		yield return new WaitForSeconds(2f);
		// A new run: Mixing plays its intro, shape filling begins at step 1 and the egg door is shut.
		GameManager.Instance.bowlMove = true;
		GameManager.Instance.step = 1;
		GameManager.Instance.doorOpen = false;
		// Set before LoadScene, so the value is in place when LoadingScene is entered.
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene("LoadingScene");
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
	/// <summary>
	/// Unlike action_particle, any value other than 1 stops the sound.
	/// </summary>
	void play_sound(string ob, int i)
	{
		if (i == 1) {
			GameObject.Find(ob).GetComponent<AudioSource>().Play();
		}
		else {
			GameObject.Find(ob).GetComponent<AudioSource>().Stop();
		}
	}
	/// <summary>
	/// more and rate_us each open a fixed store page through Application.OpenURL.
	/// </summary>
	void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Drasaria");
	}
	void rate_us()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.drasaria.wedding.cake.factory");
	}
}
