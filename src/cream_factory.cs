/*
 * Runs the cream-making scene. Start shows a banner, slides the cream_text title in and out around
 * a voice line, then sets a hint hand looping. The steps are coroutines that each turn off their
 * own hint hand and tk2dButton and, when finished, turn on the next: machine_anime enables
 * Vector-Smart-Object3, and vector_1 enables Vector-Smart-Object2. vector_2 fills and empties the
 * cream_layer Image before enabling the cap collider. next switches to LoadingScene, and Escape
 * returns to the previous build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cream_factory : MonoBehaviour
{
	/// <summary>
	/// The fill loops in vector_2 read this object's Image component, so it must have one.
	/// </summary>
	public GameObject cream_layer;
    void Update () {
    	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Loads the scene whose build index is one below the current one.
			Application.LoadLevel(Application.loadedLevel-1);
		}
    }
    IEnumerator Start ()
    {
    	TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
    	// The title takes 1 second to slide in, so the voice line that starts after 0.5 seconds
    	// begins halfway through the slide.
    	iTween.MoveTo(GameObject.Find("cream_text"), iTween.Hash("y", 1.63f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
    	yield return new WaitForSeconds(0.5f);

    	play_sound("lets make fresh cream from milk (1)", 1);
    	yield return new WaitForSeconds(2f);

    	iTween.MoveTo(GameObject.Find("cream_text"), iTween.Hash("y", 5.8f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
        // No time is given, so iTween's default duration applies, and the loop type makes the hand
        // replay the move to (-3.41, 1.24) indefinitely.
        iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",-3.41f,"y",1.24f,"easeType", iTween.EaseType.linear ,"looptype","loop","islocal" ,true));
    }
    IEnumerator machine_anime()
    {

    	//---hide hand second
    	sprite_renderer_bool("hand (2)" , false);

        play_sound("logo machine1 (1)", 1);

    	btn_bool("machine",false);

    	//--- animation play and sound play
        GameObject.Find("machine").GetComponent<Animator>().enabled = true;

    	play_sound("logo machine1 (1)", 1);

    	yield return new WaitForSeconds(2f);

    	// Disabling the Animator after 2 seconds freezes the machine on whatever frame it reached.
    	GameObject.Find("machine").GetComponent<Animator>().enabled = false;
    	//--- animation stop  and sound stop
    	
    	play_sound("logo machine1 (1)", 0);

    	// Each 0.5 second move is followed by a 0.5 second wait, so the machine reaches x -2.8
    	// before sliding off to x -11.8.
    	move_obj ("machine",-2.815018f ,3.27f , 0.5f);

    	yield return new WaitForSeconds(0.5f);
		
		move_obj ("machine",-11.815018f ,3.27f , 0.5f);

    	yield return new WaitForSeconds(0.5f);

    	// The 4 second wait matches the background's 4 second move, so the next button is enabled
    	// only after the scroll ends.
    	move_obj ("bg",-2.4f ,0f , 4);

    	yield return new WaitForSeconds(4f);

    	btn_bool ("Vector-Smart-Object3",true);

    	// show hand third ... rotation button
    	sprite_renderer_bool("hand (3)" , true);
    }
    IEnumerator vector_1()
    {
    	//---hide hand third
    	sprite_renderer_bool("hand (3)" , false);

    	//---hide hand and show hand fourth
    	sprite_renderer_bool("hand (4)" , true);

        play_sound("click-blip (1)", 1);

    	btn_bool("Vector-Smart-Object3",false);

    	z_rotate("Vector-Smart-Object3",59.79f,0.5f);

    	yield return new WaitForSeconds(0.5f);

    	btn_bool("Vector-Smart-Object2",true);

    }
    IEnumerator vector_2()
    {
    	//---hide hand fourth
    	sprite_renderer_bool("hand (4)" , false);

        play_sound("click-blip (1)", 1);

    	//----fill the up levels
    	btn_bool("Vector-Smart-Object2",false);

    	// Float steps of 0.1 set fillAmount to 0, 0.1 and so on up to about 0.9, ten steps 0.05
    	// seconds apart (about half a second). Rounding of the float sum keeps the loop from
    	// setting exactly 1.
    	for (float i = 0; i < 1; i+=0.1f) {
    		cream_layer.GetComponent<Image>().fillAmount = i;
    		yield return new WaitForSeconds(0.05f);
    	}


    	//----machine going
    	play_sound ("sugar powder pouring (1)", 1);

    	scale_obj("cream-layer", 0.8431292f ,3f);

    	yield return new WaitForSeconds(3f);

    	play_sound("sugar powder pouring (1)", 0);

    	//---smoke cloud
        play_sound("Clik_1 (2)", 1);
        action_particle("Hit_03 (1)", 1);

    	//---going done
    	for (float i = 1; i > 0; i-=0.1f) {
    		// Counting down from 1 in 0.1 steps ends near 0.1, so the loop itself never sets
    		// fillAmount to 0.
    		cream_layer.GetComponent<Image>().fillAmount = i;
    		yield return new WaitForSeconds(0.05f);
    	}

    	//--- show hand fifth  and drag start
    	box_collider_bool("cap" ,true);
    	sprite_renderer_bool("hand (5)" , true);

    	iTween.MoveTo(GameObject.Find("hand (5)"), iTween.Hash("x",0.52f,"y",0.58f,"easeType", iTween.EaseType.linear ,"looptype","loop","islocal" ,true));
    }

    //--- for drag start
    void drag_destroy(string ob)
    {
    	//--- on drop to destroy
    	Destroy(GameObject.Find(ob).GetComponent<Drag>());
    }

    void next()
    {
        btn_bool("next",false);
        // The static LoadingScene.SceneNumber is set before the switch, so it holds 2 when
        // LoadingScene loads.
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene");
    }
    void add_drag(string ob)
    {
    	//--- after the tutorial to add the drag script
    	GameObject.Find(ob).AddComponent<Drag>();
    }
    //---for drag end
	
	void box_collider_bool(string ob ,bool flag)
    {
        //-- method to accept string and enabled
        GameObject.Find (ob).GetComponent<BoxCollider>().enabled = flag;
    }
    /// <summary>
    /// Same name-based lookup as the other helpers: a missing or inactive object makes the call
    /// throw.
    /// </summary>
    void btn_bool(string ob ,bool flag)
    {
        //-- method to accept string and enabled
        GameObject.Find (ob).GetComponent<tk2dButton>().enabled = flag;
    }

    void move_obj(string ob, float x, float y, float time)
    {
        //--- method to move the object
        iTween.MoveTo (GameObject.Find (ob), iTween.Hash ("x", x,"y",y,"easeType", iTween.EaseType.linear ,"time",time,"islocal",true));
    }
    void scale_obj(string ob,float y, float time)
    {
        //--- method to scale the object
        iTween.ScaleTo (GameObject.Find (ob), iTween.Hash ("y",y,"easeType", iTween.EaseType.linear ,"time",time));
    }
    void change_parent(string ob ,string parent)
    {
    	//-- method to accept string and change to another parent
    	GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }
    void z_rotate(string ob , float rotate_z , float time)
    {
        //-- method to accept string ,rotate_z and time
    	iTween.RotateTo(GameObject.Find(ob),iTween.Hash("z",rotate_z,"easeType", iTween.EaseType.linear , "time", time));
    }

    void sprite_renderer_bool(string ob , bool flag)
    {
        //-- method to accept string and disabled
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled  = flag;
    }
    void action_particle(string ob, int i)
    {
        if (i == 1) {
        GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        if (i == 0) {
        GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
        } 
    }
    void play_sound(string ob, int i)
    {
        if (i == 1) {
        GameObject.Find(ob).GetComponent<AudioSource>().Play();
        } else {
        GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
    }
}
