/*
 * Runs a seed-rolling step. Start slides a title panel in and out while a voice line plays, and
 * brings the cleaning net in. Each run of roller releases the next batch of ten "seed (n)" sprites
 * and grows "seeds_bowl". After the sixth batch, the next run instead pans to the following stage
 * and enables the basket and bowl colliders plus the nut Animators. next loads scene 15 through
 * LoadingScene.
 */
using UnityEngine;
using System.Collections;

public class oil_factory : MonoBehaviour
{
	public GameObject below_lines;
	public GameObject above_lines;
	public GameObject[] nuts;
	/// <summary>
	/// The number of seeds released so far, raised by 10 per roller run. It also sets which names
	/// the next batch uses.
	/// </summary>
	int seed_falling=0;
	/// <summary>
	/// The starting y scale of "seeds_bowl", raised by 0.17 per run.
	/// </summary>
	float seed_scale = 0.3393697f;

	void Update(){

		if(Input.GetKeyDown(KeyCode.Escape)){
			
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		
	}


	IEnumerator Start () {
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.BOTTOM_LEFT);
		iTween.MoveTo(GameObject.Find("Vector-Smart-Object-copy-188"), iTween.Hash("y", 1.76f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.5f);
		play_sound ("lets make oil from sunflower seeds (1)", 1);
		
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(GameObject.Find("Vector-Smart-Object-copy-188"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));


		iTween.MoveTo(GameObject.Find("cleaning-net"), iTween.Hash("x",-2.76,"easeType",iTween.EaseType.linear,"time",1,"islocal",true));
	}


	/// <summary>
	/// The roller button is off for the whole batch: ten seeds at 0.25 s each gives 2.5 s. In the
	/// final stage it stays off. Worked example: on the first run, seeds (0) to (9) appear and the
	/// scale becomes 0.5093697. On the sixth run, seed_falling reaches 60, which still passes the
	/// test. On the seventh it is 70, so the else branch runs.
	/// </summary>
	IEnumerator roller(){
		play_sound("click5 (1)",1);
		btn_bool ("roller", false);
		z_rotate ("roller", 12.36f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		z_rotate ("roller", 0f, 0.5f);

		//rotation
		seed_falling+=10;
		seed_scale+=0.17f;
		
		if(seed_falling<=60){
			play_sound ("drop (1)", 1);

			Debug.Log("seed Falling..."+seed_falling);
			for(int i=seed_falling-10;i<seed_falling;i++){
				GameObject.Find("seed ("+i+")").GetComponent<SpriteRenderer>().enabled = true;
				yield return new WaitForSeconds(0.25f);
				// This moves the seed after its 0.25 s wait, without islocal, so x 2.77 and y
				// -1.95 are world positions.
				iTween.MoveTo (GameObject.Find ("seed (" + i + ")"), iTween.Hash ("x", 2.77, "y", -1.95));
				
			}
			
			
			play_sound ("drop (1)", 0);
			
			btn_bool ("roller",true);

			scale_obj("seeds_bowl", seed_scale, 1f);

		}
		else{

			//zooming
			move_obj ("cleaning-net", 16.13f, 0.5f, 0.5f);

			yield return new WaitForSeconds(0.5f);
			move_obj ("bg",-0.92f,0f,4f);
			yield return new WaitForSeconds(4f);
			
			
			box_collider_bool ("basket", true);
			box_collider_bool ("bowl_collider", true);
			
			// Reads these fields from the oil_factory on the object named "GameObject", not
			// necessarily from this instance.
			GameObject.Find("GameObject").GetComponent<oil_factory>().below_lines.SetActive(true);
			GameObject.Find("GameObject").GetComponent<oil_factory>().above_lines.SetActive(true);
			
			for(int i=0;i<nuts.Length;i++){
				nuts[i].GetComponent<Animator>().enabled=true;
			}
			
			
			
		}
		
		
	}

	void btn_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<tk2dButton> ().enabled = flag;
	}
	void z_rotate(string ob,float rotate_z,float time){
		iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
		
	}

	void box_collider_bool(string ob,bool flag){
		
		GameObject.Find (ob).GetComponent<BoxCollider> ().enabled = flag;
		
		
	}
	void move_obj(string ob,float x,float y,float time){
		iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x,"y", y , "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
	}


	void scale_obj(string ob,float y,float time){
		iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time,"islocal",true));
		
	}
	
	
	void change_parent(string ob,string parent){
		GameObject.Find(ob).transform.parent = GameObject.Find (parent).transform;
	}
	void sprite_renderer_bool(string ob,bool flag){
		GameObject.Find (ob).GetComponent<SpriteRenderer> ().enabled=flag;
	}




	void next(){
		LoadingScene.SceneNumber = 15;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
	}

	void action_particle(string ob,int i){
		if(i==1)
			GameObject.Find (ob).GetComponent<ParticleSystem> ().Play ();
		if(i==0)
			GameObject.Find (ob).GetComponent<ParticleSystem> ().Stop ();
	}
	
	void play_sound(string ob,int i){
		if (i == 1) {
			GameObject.Find (ob).GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find (ob).GetComponent<AudioSource> ().Stop ();
		}
	}
}
