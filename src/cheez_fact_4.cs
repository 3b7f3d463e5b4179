/*
 * Drives a cheese machine screen as a chain of button coroutines. on_machine fades the cheese in
 * and enables the door. door_open toggles the door on each call: opening enables the bowl collider
 * and pointer hands, and closing re-enables the on button. on_pack moves the cheese on and enables
 * handle-2, after which pack_hndle slides the pack out and attaches Drag. The bool fields carry
 * state between these calls. The cutting-machine sound starts in on_pack and stops only at the end
 * of pack_hndle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class cheez_fact_4 : MonoBehaviour {
	/// <summary>
	/// doorIndication is static, so Start clears it for each visit; the door state starts closed.
	/// </summary>
	private bool dooropen=false;
	public static bool doorIndication;
	/// <summary>
	/// Set when on_machine finishes and cleared by the next opening, so the hand-1 (5) hint appears
	/// once per machine run.
	/// </summary>
	bool cheezIndication;
	/// <summary>
	/// Stays true after the first opening, so the bowl collider is enabled only once per scene
	/// instance.
	/// </summary>
	bool bowl_box;
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { 
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	// Use this for initialization
	void Start () {
		doorIndication = false;
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TOP_CENTER);
    }
    /// <summary>
    /// Timeline: 2 s of machine sound, then cheezz alpha rises from 0.25 to 1 in 0.5 s steps while
    /// the lemon layer is cleared. After 1.5 s more, the door button, hand-1 (4) and the
    /// vector_down collider are enabled.
    /// </summary>
    IEnumerator on_machine()
    {
        play_sound("logo machine1 (1)", 1);
		GameObject.Find ("hand-1 (3)").transform.position = new Vector2 (-2.79f,5.86f);
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(2);
        GameObject.Find("cheezz").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.25f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("cheezz").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("cheezz").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.75f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("cheezz").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		GameObject.Find("lemon-bowl-layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(1.5f);
        play_sound("logo machine1 (1)", 0);
        GameObject.Find("door").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("vector_down").GetComponent<BoxCollider>().enabled = true;
        cheezIndication = true;
    }
    IEnumerator door_open()
    {
        play_sound("open door (1)", 1);
        // Disabled on entry in both branches. Within this code only on_machine enables it again.
        GameObject.Find("door").GetComponent<tk2dButton>().enabled = false;
        if (!dooropen)
        {
            GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled = false;
            dooropen = true;
            Debug.Log("door open now");

            // The door's x scale tweens to -0.21 over 1 s to open; the close branch tweens it back
            // to 1.
            iTween.ScaleTo(GameObject.Find("door"), iTween.Hash("x", -0.21, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!bowl_box)
            {
                Debug.Log("enabled");
                bowl_box = true;
                GameObject.Find("bowl").GetComponent<BoxCollider>().enabled = true;
            }
                yield return new WaitForSeconds(1f);
                // doorIndication is static and reset in Start, so vector_col and the looping
                // hand-1 (1) hint are set up only on the first opening after the scene loads.
                if (!doorIndication)
                {
                    doorIndication = true;
                    GameObject.Find("vector_col").GetComponent<BoxCollider>().enabled = true;
                    iTween.MoveTo(GameObject.Find("hand-1 (1)"), iTween.Hash("x", -5.75, "y", -1.79, "looptype", "loop", "easetype", iTween.EaseType.linear, "islocal", true));
                }
                if (cheezIndication)
                {
                    cheezIndication = false;
                    GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = true;
                    iTween.MoveTo(GameObject.Find("hand-1 (5)"), iTween.Hash("x", -3.3, "y", -0.64, "looptype", "loop", "easetype", iTween.EaseType.linear, "islocal", true));
                }
            yield return new WaitForSeconds(1);
            GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
			// This branch never yields, so the coroutine ends in the same frame and hands control
			// back to the on button.
			dooropen = false;
            Debug.Log("door close now");
			GameObject.Find ("hand-1 (2)").transform.position = new Vector2(-2.79f,5.86f);
			GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled = true;
            iTween.ScaleTo(GameObject.Find("door"), iTween.Hash("x", 1, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("door").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("on").GetComponent<tk2dButton>().enabled = true;
        }
    }
    IEnumerator pack_hndle()
    {
		// Moving hand-1 (5) to world (20, 20) hides the hint by placement; its renderer stays
		// enabled.
		GameObject.Find ("hand-1 (5)").transform.position = new Vector2 (20,20);
        GameObject.Find("handle-2").GetComponent<tk2dButton>().enabled = false;
        Debug.Log("clicking .. .");
        // With speed instead of time, the duration comes from distance: going from x 1 to -1 at
        // speed 10 takes 0.2 s, well inside the 1.5 s wait.
        iTween.ScaleTo(GameObject.Find("handle-2"), iTween.Hash("x", -1, "speed", 10));
        yield return new WaitForSeconds(1.5f);
        iTween.MoveTo(GameObject.Find("pack-chesse"), iTween.Hash("x", 0.65, "time", 4f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(4);
        play_sound("cutting machine (1)", 0);
        // Drag is attached only after the 4 s slide of pack-chesse has finished.
        GameObject.Find("pack-chesse").AddComponent<Drag>();
        GameObject.Find("hand-1 (6)").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("hand-1 (6)"), iTween.Hash("x", 3.76, "y", -0.53, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", "loop"));

    }
    IEnumerator on_pack()
    {
        play_sound("cutting machine (1)", 1);
        GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = false;
        Debug.Log("clicking .. .");
        GameObject.Find("on_pack").GetComponent<tk2dButton>().enabled = false;
        // The cheezz collider is disabled before the 1 s move to local x 4.25. After 1.5 s,
        // handle-2 is enabled and hand-1 (5) reappears at local (-1.94, -0.56).
        GameObject.Find("cheezz").GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(GameObject.Find("cheezz"), iTween.Hash("x", 4.25, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("handle-2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand-1 (5)").transform.localPosition = new Vector2(-1.94f,-0.56f);
    }
    void next(){
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        // SceneNumber 2 is stored before the loading scene is loaded in Single mode.
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);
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
    /// Plays for 1; every other value stops the source.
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
