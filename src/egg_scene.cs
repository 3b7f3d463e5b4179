/*
 * Drives the egg scene from GameManager.Instance.doorOpen. Awake reads the flag: when it is true,
 * henLaysEgg plays the walk-and-lay cutscene; otherwise the hand hint is shown so the player can
 * trigger openDoor. openDoor sets the flag, zooms the background and loads egg_scene_2. Start runs
 * on its own and slides the title object in, plays the intro sound, then slides the title out.
 * next disables its button and loads LoadingScene with SceneNumber 2.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class egg_scene : MonoBehaviour
{
    /// <summary>
    /// doorHen and layingHen are swapped during the cutscene, and next_btn is activated at its end.
    /// </summary>
    public GameObject doorHen=null;
    public GameObject layingHen=null;
    public GameObject next_btn=null;
    void Awake()
    {
        
        // Awake runs before Start, so the cutscene coroutine begins before the title animation.
        if (GameManager.Instance.doorOpen)			
            StartCoroutine(henLaysEgg());
        
        else
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = true;

    }
    /// <summary>
    /// The waits add up to 1 + 3 + 3 + 2 + 4 + 2 + 2 = 17 seconds from the door opening to the next
    /// button.
    /// </summary>
    IEnumerator henLaysEgg()
    {
        GameObject.Find("open-door").GetComponent<SpriteRenderer>().enabled = true;
        doorHen.SetActive(true);
        iTween.MoveTo(doorHen, iTween.Hash("x", -2.38, "y", -1.04, "easeType", iTween.EaseType.linear, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(doorHen, iTween.Hash("x", 0.32, "y", -1.04, "easeType", iTween.EaseType.linear, "time", 3f, "islocal", true, "speed", 1));
        // The background pans during the same 3 seconds as the hen's walk, so the camera view
        // appears to follow it.
        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", 0.05, "easeType", iTween.EaseType.linear, "time", 3f, "islocal", true));
        
        yield return new WaitForSeconds(3);
        iTween.MoveTo(doorHen, iTween.Hash("x", 4.07, "y", -1.84, "easeType", iTween.EaseType.linear, "time", 6f, "islocal", true, "speed", 1));
        yield return new WaitForSeconds(3);
        // The object is found by the name doorhen, not through the doorHen field.
        iTween.ScaleTo(GameObject.Find("doorhen"), iTween.Hash("x", 0.5323215, "y", 0.5323215, "time", 3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -4.78, "easeType", iTween.EaseType.linear, "time", 3f, "islocal", true));
        iTween.MoveTo(doorHen, iTween.Hash("x", 5.77, "y", -0.83, "easeType", iTween.EaseType.linear, "time", 2f, "islocal", true, "speed", 1));
        yield return new WaitForSeconds(2);
        iTween.MoveTo(doorHen, iTween.Hash("x", 7.09, "y", -0.88, "easeType", iTween.EaseType.linear, "time", 1f, "islocal", true, "speed", 1));
        
        yield return new WaitForSeconds(4);
		
        // For 2 seconds the laying sprite replaces the walking hen, and then the egg sprite is
        // revealed.
        layingHen.SetActive(true);
        doorHen.SetActive(false);
        yield return new WaitForSeconds(2);
        layingHen.SetActive(false);
        doorHen.SetActive(true);
        GameObject.Find("egg").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(doorHen, iTween.Hash("x", 9.16, "y", -.92, "easeType", iTween.EaseType.linear, "time", 1f, "islocal", true, "speed", 1));
            
        yield return new WaitForSeconds(2);
        next_btn.SetActive(true);
        action_particle("CompltPartical", 1);
        play_sound("particle 1 (1)", 1);
    }


    void Update()
    {
        // Escape loads the scene one build index lower than the current one.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(Application.loadedLevel - 1);
    // Writes doorOpen to the log on every frame.
    Debug.Log("" + GameManager.Instance.doorOpen);

		
	
	}

    /// <summary>
    /// Start is a coroutine: the title is shown for 0.5 + 2 seconds before it moves back up to y
    /// 5.8.
    /// </summary>
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
		iTween.MoveTo(GameObject.Find("Vector-Smart-Objecttt"), iTween.Hash("y", 1.89f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.5f);	
		        play_sound("its time to collect eggs from poultry farm (1)",1);
            
            yield return new WaitForSeconds(2f);
		iTween.MoveTo(GameObject.Find("Vector-Smart-Objecttt"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

    }
    IEnumerator openDoor()
    {
        // The flag is set first. A later Awake that reads true then runs henLaysEgg instead of
        // showing the hint.
        GameManager.Instance.doorOpen = true;
        action_particle("Hit_03", 1);
        play_sound("Clik_1 (1)", 1);
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("open-door").GetComponent<SpriteRenderer>().enabled = true;
        iTween.ScaleTo(GameObject.Find("bg"), iTween.Hash("x", 2.65, "y", 2.58, "time", 3f, "easetype", iTween.EaseType.linear));
        // The two waits total 3 seconds, which matches the 3 second background zoom, so the scene
        // changes when the zoom ends.
        yield return new WaitForSeconds(1);
       
        yield return new WaitForSeconds(2);
        Application.LoadLevel("egg_scene_2");

    }
	void next()
	{
		// The button is disabled before the scene load, so a second tap during loading does
		// nothing.
		next_btn.GetComponent<tk2dButton>().enabled=false;
		LoadingScene.SceneNumber = 2;
		SceneManager.LoadScene("LoadingScene");
	}
	
    void action_particle(string ob,int i)
    {
        if(i==1)
        GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        if (i == 0)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
    }

    void play_sound(string ob,int i)
    {
        if(i==1)
        GameObject.Find(ob).GetComponent<AudioSource>().Play();
        else
        GameObject.Find(ob).GetComponent<AudioSource>().Stop();

    }
    

}
