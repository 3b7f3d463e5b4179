/*
 * Runs a three-step pouring screen in a fixed order: sugar, then milk, then lemon, each handled by
 * its own coroutine. The steps chain through tk2dButton states. Each coroutine disables the button
 * it tilts and, at its end, enables the following one: Vector-Smart-Object (1), then
 * Vector-Smart-Object, then Vector-Smart-Object (2), then next_btn. Along the way the bowl and the
 * hand-1 pointer move forward. Escape goes one scene back, and next continues through the loading
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class cheez_fact_3 : MonoBehaviour {
	// Use this for initialization
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { 
			
			// loadedLevel is the current build index, so from index 12 Escape loads index 11.
			Application.LoadLevel(Application.loadedLevel-1);
			}
	}
	void Start () {
        // Shows a banner at the top centre when the scene starts.
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TOP_CENTER);
    }
    /// <summary>
    /// Timeline: a 3 s pour, a 1 s pause, then a 2 s move of the bowl to local x 3.95. The conveyor
    /// sound plays for exactly that 2 s wait.
    /// </summary>
    IEnumerator sugar_handle()
    {
        play_sound("click-blip (1)", 1);
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
		iTween.RotateTo(GameObject.Find("Vector-Smart-Object (1)"),iTween.Hash("z",103.46,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
        GameObject.Find("Vector-Smart-Object (1)").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Play();
        play_sound("drop (1)",1);
        yield return new WaitForSeconds(3);
        GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Stop();
        play_sound("drop (1)",0);
        action_particle("Hit_03", 1);
        play_sound("Clik_1 (1)", 1);
        yield return new WaitForSeconds(1);
        iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",3.95,"time",2f,"easetype",iTween.EaseType.linear,"islocal",true));
        play_sound("conveyer-belt (1)",1);
        yield return new WaitForSeconds(2);
        play_sound("conveyer-belt (1)",0);
        // The next step's button is enabled before hand-1 reappears at local (3.55, 0.98).
        GameObject.Find("Vector-Smart-Object").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand-1").transform.localPosition=new Vector2(3.55f,0.98f);
    }
    IEnumerator milk_handle()
    {
        play_sound("click-blip (1)", 1);
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
        iTween.RotateTo(GameObject.Find("Vector-Smart-Object"), iTween.Hash("z", 103.46, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("Vector-Smart-Object").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("milk_particle").GetComponent<ParticleSystem>().Play();
        play_sound("liquid pour (1)", 1);
        // No time is given here, so iTween's default duration applies while the y scale goes to
        // 1.61 within the 3 s wait.
        iTween.ScaleTo(GameObject.Find("milklayer1"), iTween.Hash("y",1.61,"easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(3);
        GameObject.Find("milk_particle").GetComponent<ParticleSystem>().Stop();
        play_sound("liquid pour (1)", 0);
        action_particle("Hit_03 (1)", 1);
        play_sound("Clik_1 (1)", 1);
        yield return new WaitForSeconds(1);
        // This second move carries the bowl further along, to local x 5.88, with hand-1 then
        // placed at local (5.32, 0.98).
        iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", 5.88, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        play_sound("conveyer-belt (1)", 1);
        yield return new WaitForSeconds(2);
        play_sound("conveyer-belt (1)", 0);
        GameObject.Find("Vector-Smart-Object (2)").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand-1").transform.localPosition = new Vector2(5.32f,0.98f);
    }
    IEnumerator lemon_handle()
    {
        play_sound("click-blip (1)", 1);
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
        iTween.RotateTo(GameObject.Find("Vector-Smart-Object (2)"), iTween.Hash("z", 103.46, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("Vector-Smart-Object (2)").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("lemon_particle").GetComponent<ParticleSystem>().Play();
        play_sound("liquid pour (1)", 1);
        yield return new WaitForSeconds(0.5f);
        // Alpha steps through 0.25, 0.5, 0.75 and 1 at 0.5 s intervals, a 2 s fade in four steps.
        // The colour stays white, so only transparency changes.
        GameObject.Find("lemon-bowl-layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.25f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("lemon-bowl-layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("lemon-bowl-layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.75f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("lemon-bowl-layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(2);
        // After 2 more seconds next_btn is shown and enabled with the completion particles. The
        // lemon pour is stopped only after that.
        GameObject.Find("next_btn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("next_btn").GetComponent<tk2dButton>().enabled = true;
        play_sound("particle 1 (1)", 1);
        action_particle("CompltPartical", 1);
        GameObject.Find("lemon_particle").GetComponent<ParticleSystem>().Stop();
        play_sound("liquid pour (1)", 0);
        action_particle("Hit_03 (1)", 1);
        play_sound("Clik_1 (1)", 1);
    }
    void next()
    {
        GameObject.Find("next_btn").GetComponent<tk2dButton>().enabled = false;
        // SceneNumber is set before LoadScene, so the value is already in place when LoadingScene
        // loads. Single mode replaces the current scene.
        LoadingScene.SceneNumber = 13;
        SceneManager.LoadScene("LoadingScene",LoadSceneMode.Single);
    }
    void action_particle(string ob, int i)
    {
        if (i == 1)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        if (i == 0)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
        }
    }
    /// <summary>
    /// Plays for 1; any other value stops the source.
    /// </summary>
    void play_sound(string ob, int i)
    {
        if (i == 1)
        {
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
    }
}
