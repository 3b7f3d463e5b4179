/*
 * Runs the delivery scene. Start shows a top banner, slides the title in and out around a voice
 * line, and drives the car to local x 8.66 over 4 seconds with both tyres spinning. Once the car
 * stops, it slides in the next button, stops the van sound and fires the completion particle with
 * its sound. next disables its button and stores 22 in LoadingScene.SceneNumber before loading
 * LoadingScene. Escape returns to the previous build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class delivery : MonoBehaviour {
    void Update () {
    	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
    }

	IEnumerator Start () {
    	TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TOP_CENTER);
    	iTween.MoveTo(GameObject.Find("-Deliver-Cake-To-Customer"), iTween.Hash("y", 2.33f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
    	yield return new WaitForSeconds(0.5f);

    	play_sound("lets deliver the cake to the customer (1)", 1);
    	yield return new WaitForSeconds(2f);

    	iTween.MoveTo(GameObject.Find("-Deliver-Cake-To-Customer"), iTween.Hash("y", 5.8f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
    	move_obj("car",8.66f ,0f ,4);

        // RotateBy with a speed instead of a time, plus the loop type, keeps each tyre turning
        // -180 degrees at a time; nothing in this file stops it.
        iTween.RotateBy(GameObject.Find("tyer"),iTween.Hash("z",-180 , "easeType",iTween.EaseType.linear,"speed",100f ,"looptype","loop"));
        iTween.RotateBy(GameObject.Find("tyer (1)"),iTween.Hash("z",-180 , "easeType",iTween.EaseType.linear,"speed",100f ,"looptype","loop"));

    	// Waiting the full 4 seconds of the car's move means the next button appears only after
    	// the car has arrived.
    	yield return new WaitForSeconds(4f);

    	move_obj("next",3.99f ,2.53f ,0.5f);

        play_sound ("van (1)", 0);

    	play_sound ("particle 1 (1)", 1);
    	action_particle ("CompltPartical", 1);
    }
    void next()
    {
        btn_bool("next",false);
        LoadingScene.SceneNumber = 22;
        SceneManager.LoadScene("LoadingScene");
    }

    void move_obj(string ob, float x, float y, float time)
    {
        //--- method to move the object
        iTween.MoveTo (GameObject.Find (ob), iTween.Hash ("x", x,"y",y,"easeType", iTween.EaseType.linear ,"time",time,"islocal",true));
    }
    void btn_bool(string ob ,bool flag)
    {
        //-- method to accept string and enabled
        GameObject.Find (ob).GetComponent<tk2dButton>().enabled = flag;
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
