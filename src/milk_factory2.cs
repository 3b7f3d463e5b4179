/*
 * Brings the milk machine and a truck on screen in a timed Start coroutine, with Escape going back
 * a scene and next moving on through the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class milk_factory2 : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
        play_sound("moving machine (1)", 1);
        // The machine's sound runs only for its 5 s move to (-0.52, -2.25).
        iTween.MoveTo(GameObject.Find("milk_machine"), iTween.Hash("x", -.52, "y", -2.25, "time", 5, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
        play_sound("moving machine (1)", 0);
        // Enabling the right1 collider and a looping hint hand toward local (2.18, -1.69) opens
        // the first interaction while the truck is still arriving 2 s later.
        GameObject.Find("right1").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("hand-1"), iTween.Hash("x", 2.18, "y", -1.69, "time", 1, "islocal", true, "looptype" , "loop" , "easetype" , iTween.EaseType.linear));

        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", .94, "y", .01, "time", 5, "easetype", iTween.EaseType.linear));
        play_sound("Truck (1)", 1);
        yield return new WaitForSeconds(5f);
        play_sound("Truck (1)", 0);
        // The tyre animators are stopped once the truck's 5 s drive to (0.94, 0.01) ends.
        GameObject.Find("tyer").GetComponent<Animator>().enabled = false;
        GameObject.Find("tyer2").GetComponent<Animator>().enabled = false;
    }

    void next()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        // Stores 2 in the static LoadingScene.SceneNumber before loading LoadingScene, so the
        // value is already set when that scene starts.
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene");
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
