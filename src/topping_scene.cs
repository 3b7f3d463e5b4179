/*
 * Runs a cake-topping step: Awake reveals one of three cake shapes chosen by
 * GameManager.Instance.shape, and each of three button handlers stores a topping number in
 * GameManager.Instance.topping, disables its own button, starts a looping hand hint and makes
 * showerr draggable by adding a Drag component. Update watches GameManager.Instance.btn_counter
 * and, once it reaches 3, unlocks the next button, whose handler loads LoadingScene with
 * SceneNumber 20. Every action goes through small helpers that look up scene objects by name with
 * GameObject.Find.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class topping_scene : MonoBehaviour {
	public GameObject heart, house, couple;
	// Use this for initialization
	void Awake() {
		// Shape values 1, 2 and 3 each activate one object; any other value activates none of
		// them.
		if (GameManager.Instance.shape == 1) {
			heart.SetActive (true);
		}
		if (GameManager.Instance.shape == 2) {
			house.SetActive (true);
		}
		if (GameManager.Instance.shape == 3) {
			couple.SetActive (true);
		}
	}

	/// <summary>
	/// Static, so one count is shared by all instances and keeps its value across scene loads; each
	/// topping handler adds one to it.
	/// </summary>
	static int btn_counter=0;
	/// <summary>
	/// The three topping handlers differ only in the button they disable and the topping they set.
	/// The hand hint loops toward the cake, and showerr becomes draggable with couple_col enabled
	/// as its target.
	/// </summary>
	void phool(){
		play_sound ("click-blip (1)",1);
		// The hint moves linearly to local (-0.62, -0.65) and restarts from its start point on
		// every loop; no time is given, so iTween's default duration applies.
		iTween.MoveTo (GameObject.Find ("hand-1"), iTween.Hash("x",-0.62f, "y",-0.65f, "easeType", iTween.EaseType.linear,"looptype","loop","islocal",true));
		sprite_renderer_bool ("hand-1", true);

		btn_bool ("phool", false);
		GameManager.Instance.topping = 1;
		box_collider_bool ("showerr", true);
		GameObject.Find ("showerr").AddComponent<Drag>();
		box_collider_bool ("couple_col", true);
		btn_counter++;
	}
		
	void badaam(){
		play_sound ("click-blip (1)",1);
		iTween.MoveTo (GameObject.Find ("hand-1"), iTween.Hash("x",-0.62f, "y",-0.65f, "easeType", iTween.EaseType.linear,"looptype","loop","islocal",true));
		sprite_renderer_bool ("hand-1", true);
		btn_bool ("badaam", false);
		GameManager.Instance.topping = 2;
		box_collider_bool ("showerr", true);
		GameObject.Find ("showerr").AddComponent<Drag>();
		box_collider_bool ("couple_col", true);
		btn_counter++;
	}

	void gulaab(){
		play_sound ("click-blip (1)",1);
		iTween.MoveTo (GameObject.Find ("hand-1"), iTween.Hash("x",-0.62f, "y",-0.65f, "easeType", iTween.EaseType.linear,"looptype","loop","islocal",true));
		sprite_renderer_bool ("hand-1", true);
		btn_bool ("gulaab", false);
		GameManager.Instance.topping = 3;
		box_collider_bool ("showerr", true);
		GameObject.Find ("showerr").AddComponent<Drag>();
		box_collider_bool ("couple_col", true);
		btn_counter++;
	}

	void next(){
		btn_bool ("next", false);
		// SceneNumber is assigned before LoadScene is called, so the value is already set when
		// LoadingScene starts.
		LoadingScene.SceneNumber = 20;
		SceneManager.LoadScene("LoadingScene");
	}

	// Use this for initialization
	void Start () {
		// Each visit counts its own three decorations.
		GameManager.Instance.btn_counter = 0;
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.BOTTOM_LEFT);
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape loads the scene one build index before the current one.
			Application.LoadLevel (Application.loadedLevel - 1);
		}
		 
		if(GameManager.Instance.btn_counter ==3 ){
			// Moving the counter past 3 makes this block run once instead of every frame while the
			// count stays at 3.
			GameManager.Instance.btn_counter = 4;
			btn_bool ("next", true);
			sprite_renderer_bool ("next", true);
			play_sound ("particle 1 (1)", 1);
			action_particle ("Spiral_02.1.2 Fairydust", 1);
			action_particle ("CompltPartical", 1);
		}
	}

	void box_collider_bool(string ob, bool flag){
		// GameObject.Find returns only active objects, so each helper needs its named object
		// active and carrying the requested component.
		GameObject.Find (ob).GetComponent<BoxCollider>().enabled = flag;
	}
	void btn_bool(string ob, bool flag){
		GameObject.Find (ob).GetComponent<tk2dButton>().enabled = flag;
	}
	void move_obj(string ob, float x, float y, float time){
		iTween.MoveTo (GameObject.Find (ob), iTween.Hash("x",x,"y",y, "easeType", iTween.EaseType.linear,"time",time,"islocal",true));
	}
	void scale_obj(string ob, float y, float time){
		iTween.ScaleTo (GameObject.Find (ob), iTween.Hash("y",y, "easeType", iTween.EaseType.linear,"time",time));
	}
	void change_parent(string ob, string parent){
		GameObject.Find (ob).transform.parent = GameObject.Find (parent).transform;
	}
	void z_rotate(string ob, float rotate_z, float time){
		iTween.RotateTo(GameObject.Find (ob), iTween.Hash("z",rotate_z, "easeType", iTween.EaseType.linear,"time",time));
	}
	void sprite_renderer_bool(string ob, bool flag){
		GameObject.Find (ob).GetComponent<SpriteRenderer>().enabled = flag;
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
		// Unlike action_particle, any value other than 1 stops the source.
		if (i == 1) {
			GameObject.Find (ob).GetComponent<AudioSource>().Play();
		}else{
			GameObject.Find (ob).GetComponent<AudioSource>().Stop();
		}
	}
}
