/*
 * Runs the bowl scene that collects ingredients one at a time, using flags on GameManager.Instance
 * to record which ingredient scene the player has just finished. Awake reads those flags to slide
 * the matching item in and make it draggable, and Start plays the conveyor intro only while
 * bowlMove is set, then clears it. Each *_btn method sets LoadingScene.SceneNumber, loads
 * "LoadingScene" and raises its flag. bowl_rotator then clears any raised flags and unlocks the
 * next button in the chain milk, sugar, flour, egg, cheez, oil, cream, salt. Every object is found
 * by scene name, so renaming one breaks the lookups here.
 */
using UnityEngine;
using System.Collections;

public class mixing : MonoBehaviour
{
	/// <summary>
	/// Made active in Awake only when bowlMove is false, that is, when the intro animation in Start
	/// will not run.
	/// </summary>
	public GameObject bowl;
	public GameObject cream_mix;

	/// <summary>
	/// Escape loads the scene one build index below the current one.
	/// </summary>
	void Update(){

		if(Input.GetKeyDown(KeyCode.Escape)){

			Application.LoadLevel(Application.loadedLevel - 1);
		}

	}



	/// <summary>
	/// Awake runs before Start. The flag checks are separate ifs, so if several flags are set,
	/// every matching branch runs. Every branch except milk also squashes "milk" to y scale 0.92
	/// over 0.02 s, which is close to instant.
	/// </summary>
	void Awake(){
		Debug.Log (GameManager.Instance.milkFactory + " milk fact");
		Debug.Log (GameManager.Instance.sugarFactory + " sugar fact");
		if(!GameManager.Instance.bowlMove) {
			bowl.SetActive(true);
		}
		if (GameManager.Instance.milkFactory) {
			StartCoroutine (rotateMilk());
			// The milk button stays off while the milk item is present; in the intro path, Start
			// turns it back on after the conveyor stops.
			GameObject.Find("button-milk").GetComponent<tk2dButton>().enabled = false;
		}
		
		if (GameManager.Instance.sugarFactory) {
			scale_obj("milk", 0.92f,0.02f);
			StartCoroutine(rotate_sugar());
		}
		if (GameManager.Instance.eggFactory) {
			scale_obj("milk", 0.92f,0.02f);
			StartCoroutine(egg_rotate());
		}
		if (GameManager.Instance.flourFactory) {
			scale_obj("milk", 0.92f,0.02f);
			StartCoroutine(flour_rotation());
		}
		if (GameManager.Instance.cheez_factory) {
			// The cheez, oil, cream and salt branches snap both grids to fixed positions with no
			// tween. In the egg step, bowl_rotator animates them instead.
			GameObject.Find("grid (1)").transform.position = new Vector2(4.16f ,0.05f);
			GameObject.Find("grid").transform.position = new Vector2(29.84f ,0.05f);
			scale_obj("milk", 0.92f,0.02f);
			StartCoroutine(rotate_cheez());
		}
		if (GameManager.Instance.oil_factory) {
			GameObject.Find("grid (1)").transform.position = new Vector2(4.16f ,0.05f);
			GameObject.Find("grid").transform.position = new Vector2(29.84f ,0.05f);
			scale_obj("milk", 0.92f,0.02f);
			// Alpha 0.75 follows on from the cheez fade in bowl_rotator, which stops at 0.5. The
			// cream and salt branches use full opacity.
			GameObject.Find ("juice-copy-4").GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.75f);
			StartCoroutine (rotate_oil ());

		}
		if (GameManager.Instance.cream_factory) {
			GameObject.Find("grid (1)").transform.position = new Vector2(4.16f ,0.05f);
			GameObject.Find("grid").transform.position = new Vector2(29.84f ,0.05f);
			scale_obj("milk", 0.92f,0.02f);
			GameObject.Find ("juice-copy-4").GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,1f);
			StartCoroutine (rotate_cream ());
		}
		if (GameManager.Instance.salt_factory) {
			GameObject.Find("grid (1)").transform.position = new Vector2(4.16f ,0.05f);
			GameObject.Find("grid").transform.position = new Vector2(29.84f ,0.05f);
			scale_obj("milk", 0.92f,0.02f);
			GameObject.Find ("juice-copy-4").GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,1f);

			// Salt slides in and becomes draggable. The other ingredient objects then lose their
			// BoxColliders, so only salt keeps one here.
			move_obj("salt_",-3.71f,1.27f,1f);
			StartCoroutine(indicatin_bowl());
			add_drag("salt_");

			box_collider_bool("cheez",false);
			box_collider_bool("sugarpack",false);
			box_collider_bool("oil_",false);
			box_collider_bool("cream_box",false);
			box_collider_bool("milk-bottle3",false);
			box_collider_bool("egg_layed",false);
			box_collider_bool("Group-4-copy-2",false);
		}
	}




	/// <summary>
	/// Slides the item to a fixed local position over 1 s and attaches Drag at once, so it can be
	/// dragged mid-slide. The 1 s wait matches the tween, so the pointer "hand (4))" appears just
	/// as the move ends. That name must match the scene object exactly, including the extra
	/// parenthesis.
	/// </summary>
	IEnumerator rotate_cream(){
		move_obj ("cream_box", -3.8f, 1.43f, 1f);
		add_drag("cream_box");
		yield return new WaitForSeconds (1f);
		sprite_renderer_bool ("hand (4))", true);
	}

	IEnumerator rotate_oil(){
		move_obj ("oil_", -3.11f, 1.57f, 1f);
		add_drag("oil_");
		yield return new WaitForSeconds (1f);
		sprite_renderer_bool ("hand (4))", true);
	}

	IEnumerator rotate_cheez(){
		move_obj ("cheez", -3.22f, 0.99f, 1f);
		add_drag("cheez");
		yield return new WaitForSeconds (1f);
		sprite_renderer_bool ("hand (4))", true);
	}
	
	/// <summary>
	/// Brings the three egg parts in without adding Drag. The "hand (8)" pointer it shows is hidden
	/// again by egg_break.
	/// </summary>
	IEnumerator egg_rotate(){
		move_obj("right-part",-1.45f,1.665f,1f);
		move_obj("Vector-Smart-Object",-1.42f,1.21f,1f);
		move_obj("left-part'",-1.49f,1.665f,1f);
		yield return new WaitForSeconds (1f);
		sprite_renderer_bool ("hand (8)", true);
	}

	IEnumerator flour_rotation(){
		// Only the local x is tweened here, so the pack keeps its y and z.
		iTween.MoveTo(GameObject.Find("Group-4-copy-2"), iTween.Hash("x", -3.48, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1f);
		sprite_renderer_bool("hand (4))",true);
	}

	IEnumerator rotate_sugar(){
		iTween.MoveTo(GameObject.Find("sugarpack"), iTween.Hash("x", -3.47, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1f);
		sprite_renderer_bool("hand (4))",true);
	}

	IEnumerator indicatin_bowl(){
		yield return new WaitForSeconds(1f);
		sprite_renderer_bool("hand-1 (1)",true);

	}
	
	
	/// <summary>
	/// The collider on milk-bottle3 is enabled only after the 1 s slide finishes, so it cannot be
	/// hit while moving.
	/// </summary>
	IEnumerator rotateMilk() {
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(GameObject.Find("milk-bottle3"), iTween.Hash("x", -3.47, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1f);
		GameObject.Find("milk-bottle3").GetComponent<BoxCollider>().enabled = true;
		sprite_renderer_bool("hand (4))",true);

	}

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine. The intro lasts about 5.5 s: 0.5 s for the
	/// panel drop, 2 s while the voice line plays, then 3 s of conveyor motion.
	/// </summary>
	IEnumerator Start () {
		TeldetixAli.HideAddBanner ();
		Debug.Log (GameManager.Instance.bowlMove.ToString ());
		if(GameManager.Instance.bowlMove) {
			//rotating bowl

			iTween.MoveTo (GameObject.Find ("mixing-scene"), iTween.Hash ("y", 1.76f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.5f);
			play_sound ("add ingredients into molder and mix it (1)", 1);

			yield return new WaitForSeconds (2f);
			iTween.MoveTo (GameObject.Find ("mixing-scene"), iTween.Hash ("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			play_sound ("conveyer-belt (1)", 1);
			// Cleared straight away so that the next load of this scene skips the intro and Awake
			// shows the bowl directly.
			GameManager.Instance.bowlMove = false;

			// objects-rotation
			iTween.MoveTo (GameObject.Find ("bowl"), iTween.Hash ("x", -7.031884, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo (GameObject.Find ("lines"), iTween.Hash ("x", 7.06, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo (GameObject.Find ("lines (2)"), iTween.Hash ("x", 1.59, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo (GameObject.Find ("below_lines (1)"), iTween.Hash ("x", 1.51, "time", 3, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo (GameObject.Find ("below_lines"), iTween.Hash ("x", -5.08, "time", 3, "easetype", iTween.EaseType.linear, "islocal", true));
			// All the nuts turn to the same z angle over the same 3 s as the belt moves, so they
			// stay in step.
			iTween.RotateTo (GameObject.Find ("nutback"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nut1"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nut1 (1)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nut1 (2)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nut1 (3)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nut1 (4)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nutback (1)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nutback (2)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nutback (3)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("nutback (4)"), iTween.Hash ("z", 291.86, "time", 3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (3f);


			play_sound ("conveyer-belt (1)", 0);
			// The milk button is enabled only once the belt has stopped; this is the first step of
			// the chain.
			GameObject.Find ("button-milk").GetComponent<tk2dButton> ().enabled = true;




			sprite_renderer_bool ("Layer-19-copy (3)", false);
			GameObject.Find ("lines").SetActive (false);

		}
	}


	/// <summary>
	/// Disables its own button first so it cannot be pressed twice. SceneManager.LoadScene
	/// completes on the next frame, so the flag assignment after it still runs.
	/// </summary>
	void milk_btn(){

		GameObject.Find ("button-milk").GetComponent<tk2dButton> ().enabled = false;

		LoadingScene.SceneNumber = 3;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");


		GameManager.Instance.milkFactory = true;
	
	}


	void sugur_btn(){

		GameObject.Find ("sugar").GetComponent<tk2dButton> ().enabled = false;
		
		LoadingScene.SceneNumber = 5;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

		GameManager.Instance.sugarFactory = true;

	}

	void flour_btn() {
		GameObject.Find ("flour").GetComponent<tk2dButton> ().enabled = false;
		
		LoadingScene.SceneNumber = 7;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");


		GameManager.Instance.flourFactory = true;

	}



	void egg_btn() {
		btn_bool ("egg", false);
		
		LoadingScene.SceneNumber = 8;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

		GameManager.Instance.eggFactory = true;

	}

	void cheez_btn() {
		btn_bool ("cheez_btn", false);

		LoadingScene.SceneNumber = 10;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
		
		GameManager.Instance.cheez_factory = true;

	}

	void oil_btn() {
		btn_bool ("oil_btn", false);

		LoadingScene.SceneNumber = 14;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");


		GameManager.Instance.oil_factory = true;
	}

	/// <summary>
	/// Unlike the other handlers, this sets its flag before requesting the load, then also requests
	/// "cream_factory" by name.
	/// </summary>
	void cream_btn() {
		btn_bool ("cream_btn", false);

		GameManager.Instance.cream_factory = true;

		LoadingScene.SceneNumber = 16;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");


		Application.LoadLevel("cream_factory");
	}

	void salt_btn() {
		btn_bool ("salt_btn", false);

		LoadingScene.SceneNumber = 17;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");


		GameManager.Instance.salt_factory = true;
	}


	/// <summary>
	/// Timeline: the fire grows over 1 s, and after 2 s the background pans over 4 s. Only then are
	/// the pipe handle and its pointer enabled, so the handle cannot be used mid-pan.
	/// </summary>
	IEnumerator stove() {

		//hand_pointer
		sprite_renderer_bool("hand (5)",false);

		//fire start
		btn_bool("round",false);
		scale_obj("fire",0.9425802f,1f);
		
		yield return new WaitForSeconds(2f);
		//water pot zoming
		move_obj("bg",-9.41f,0f,4f);

		yield return new WaitForSeconds(4f);
		//water pot handle loom
		btn_bool("pipe-handle (1)", true);
		sprite_renderer_bool("hand (6)",true);

	}

	/// <summary>
	/// Hands the pointer and input from the first pipe handle to "handle2"; vector_2 continues from
	/// there.
	/// </summary>
	void vector_1() {
		sprite_renderer_bool("hand (6)",false);
		sprite_renderer_bool("hand (7)",true);
		btn_bool("pipe-handle (1)", false);
		btn_bool("handle2", true);


	}

	/// <summary>
	/// The pour, its sound and the 3 s growth of "juice-copy-44" share the same 3 s. The machine
	/// shake loops ping-pong, so iTween.Stop is what ends it after 2 s. "next" is shown and enabled
	/// only at the very end.
	/// </summary>
	IEnumerator vector_2(){
		//hand_pointer
		sprite_renderer_bool("hand (7)",false);
		Debug.Log ("abc");
		btn_bool("handle2",false);

		GameObject.Find ("bowl_particle (1)").GetComponent<ParticleSystem> ().Play ();
		play_sound ("liquid_pouring (1)", 1);
		scale_obj ("juice-copy-44", 0.292022f, 3f);
		
		
		yield return new WaitForSeconds (3f);


		action_particle ("bowl_particle (1)", 0);
		play_sound ("liquid_pouring (1)", 0);


		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("open").GetComponent<SpriteRenderer> ().sortingOrder = 1;

		yield return new WaitForSeconds(0.5f);
		iTween.ShakeRotation(GameObject.Find("machine"), iTween.Hash("z", 20f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "speed",1f, "time", 2f, "islocal", true));
		play_sound ("shake (1)", 1);


		yield return new WaitForSeconds(2f);

		play_sound ("shake (1)", 0);
		iTween.Stop(GameObject.Find("machine"));
		sprite_renderer_bool("next",true);
		btn_bool("next",true);
		action_particle ("CompltPartical", 1);
		play_sound ("particles_3 (1)", 1);



		
	}


	/// <summary>
	/// Loads scene 18 through LoadingScene, the same way the ingredient buttons do.
	/// </summary>
	void next(){
		btn_bool ("next", false);
		sprite_renderer_bool ("next", true);
		LoadingScene.SceneNumber = 18;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

	}





	/// <summary>
	/// The shells tilt apart for 0.4 s, then the centre piece drops over 1 s. Its sorting order
	/// rises 0.3 s into that drop, and the shells then slide off to x -9.13. "rotater" becomes
	/// pressable only after the hit particles, which hands control to bowl_rotator.
	/// </summary>
	IEnumerator egg_break(){
		//hand_pointer
		sprite_renderer_bool("hand (8)",false);
		play_sound ("egg break (1)", 1);
		btn_bool ("right-part", false);
		btn_bool ("right-part", false);
		

		
		z_rotate ("left-part'", -18.58f, 0.4f);
		z_rotate ("right-part", 29.3f, 0.4f);
		yield return new WaitForSeconds (0.4f);
		move_obj ("Vector-Smart-Object", -1.42f, -0.65f, 1f);
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Vector-Smart-Object").GetComponent<SpriteRenderer> ().sortingOrder = 2;
		yield return new WaitForSeconds (0.7f);
		move_obj ("right-part", -9.13f, 1.665f, 1f);
		move_obj ("left-part'", -9.13f, 1.665f, 1f);
		
		
		yield return new WaitForSeconds (0.7f);
		action_particle ("Hit_03", 1);

		play_sound ("Clik_1 (1)", 1);
		btn_bool ("rotater", true);

		
	}

	/// <summary>
	/// The wheel Animator runs for 2 s and is then disabled, which freezes it where it stopped.
	/// After that, the raised flag decides which step is marked done and which button unlocks.
	/// </summary>
	IEnumerator bowl_rotator(){
		sprite_renderer_bool("hand (2)",false);
		play_sound ("rotate sound (1)", 1);


		//wheel rotation

		btn_bool("rotater",false);

		GameObject.Find ("rotater").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2f);
		GameObject.Find ("rotater").GetComponent<Animator> ().enabled = false;
		play_sound ("rotate sound (1)", 0);


		if (GameManager.Instance.milkFactory) {
			GameManager.Instance.milkFactory = false;
			sprite_renderer_bool("Layer-19-copy",false);
			GameObject.Find("Layer-19-copy (3)").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find("sugar").GetComponent<tk2dButton>().enabled = true;
		
		}

		if (GameManager.Instance.sugarFactory) {
			GameManager.Instance.sugarFactory = false;
			GameObject.Find("Layer-19-copy (1)").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("flour").GetComponent<tk2dButton> ().enabled = true;
		
		}

		if (GameManager.Instance.flourFactory) {
			GameManager.Instance.flourFactory = false;
			GameObject.Find("Layer-19-copy (2)").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("egg").GetComponent<tk2dButton>().enabled = true;
		
		}

		if (GameManager.Instance.eggFactory) {
			GameManager.Instance.eggFactory = false;
			// The two grids move one after the other, 2 s each, before the cheez button turns on.
			move_obj ("grid", 6.2f, 0.05f, 2f);
			yield return new WaitForSeconds(2f);
			move_obj ("grid (1)", -3.95f, 0.05f, 2f);
			yield return new WaitForSeconds(2f);

			sprite_renderer_bool("Layer-19-copy (7)",false);
			btn_bool("cheez_btn",true);

		}

		if (GameManager.Instance.cheez_factory) {
			GameManager.Instance.cheez_factory = false;

			//open oil
			Debug.Log("fkdjfkjf");
			// Fades "juice-copy-4" in steps of 0.25, 0.12 s apart. i takes the values 0, 0.25 and
			// 0.5, and the loop exits at 0.75, so it ends at alpha 0.5 after 0.36 s.
			for(float i=0f;i<0.75f;i+=0.25f){
				GameObject.Find("juice-copy-4").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,i);
				yield return new WaitForSeconds(0.12f);
			}

			sprite_renderer_bool("Layer-19-copy (4)",false);
			btn_bool("oil_btn",true);
		}


		if (GameManager.Instance.oil_factory) {
			GameManager.Instance.oil_factory = false;

			GameObject.Find("juice-copy-4").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			sprite_renderer_bool("Layer-19-copy (5)",false);

			btn_bool("cream_btn",true);
		}




		if (GameManager.Instance.cream_factory) {
			GameManager.Instance.cream_factory = false;
			
			sprite_renderer_bool("Layer-19-copy (6)",false);
			btn_bool("salt_btn",true);
		}




		// The last step: the grid leaves, the background pans and "bowl (1)" moves in over 4 s.
		// After the wait it becomes draggable and shows "hand (3)".
		if (GameManager.Instance.salt_factory) {
			GameManager.Instance.salt_factory = false;

			move_obj ("grid (1)", 27.06f, 0.05f, 1f);
			sprite_renderer_bool("below_lines (1)",false);

			move_obj ("bg", 3.78f, 0f, 4f);
			move_obj ("bowl (1)", -4.22f, -0.84f, 4f);

			yield return new WaitForSeconds (4f);
			add_drag ("bowl (1)");
			sprite_renderer_bool ("hand (3)", true);
			
		}





	}





	/// <summary>
	/// Like every helper below, this finds the object by name on each call. GameObject.Find returns
	/// null when no object matches, and the component access then throws.
	/// </summary>
	void box_collider_bool(string ob,bool flag){

		GameObject.Find (ob).GetComponent<BoxCollider> ().enabled = flag;


	}
	void btn_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<tk2dButton> ().enabled = flag;
	}
	/// <summary>
	/// Moves in local coordinates and sets x and y together, over a linear tween.
	/// </summary>
	void move_obj(string ob,float x,float y,float time){
		iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x,"y", y , "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
	}
	void move_obj_loop(string ob,float x,float y,float time){
		iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x,"y", y , "easeType", iTween.EaseType.linear, "time", time, "islocal", true,"looptype","loop"));
	}
	/// <summary>
	/// Scales only y. Unlike move_obj, this does not pass islocal.
	/// </summary>
	void scale_obj(string ob,float y,float time){
		iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time));
	}

	void change_parent(string ob,string parent){
		GameObject.Find(ob).transform.parent = GameObject.Find (parent).transform;
	}

	void z_rotate(string ob,float rotate_z,float time){
		iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));

	}

	void sprite_renderer_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<SpriteRenderer> ().enabled=flag;
	}
	void drag_destroy(string ob){
		Destroy (GameObject.Find (ob).GetComponent<Drag> ());
	}
	/// <summary>
	/// AddComponent adds a new Drag on every call, so calling it twice on one object gives two.
	/// </summary>
	void add_drag(string ob){
		GameObject.Find (ob).AddComponent<Drag> ();

	}
	/// <summary>
	/// 1 plays and 0 stops; any other value does nothing.
	/// </summary>
	void action_particle(string ob,int i){
		if(i==1)
			GameObject.Find (ob).GetComponent<ParticleSystem> ().Play ();
		if(i==0)
			GameObject.Find (ob).GetComponent<ParticleSystem> ().Stop ();
	}
	
	/// <summary>
	/// 1 plays; any other value stops the sound.
	/// </summary>
	void play_sound(string ob,int i){
		if (i == 1) {
			GameObject.Find (ob).GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find (ob).GetComponent<AudioSource> ().Stop ();
		}
	}

}
