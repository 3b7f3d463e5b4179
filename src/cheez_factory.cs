/*
 * Runs a scripted cheese-making scene. Start shows a banner, slides the Cheese_text object in and
 * back out, and starts a looping hand sprite. The steps then run in the order walve, handle1,
 * handle2 and next, because each step disables its own tk2dButton and hand sprite and enables
 * those of the following step. Every object is looked up by name with GameObject.Find each time it
 * is used, so renaming a scene object breaks the step that uses it. handle2 ends by showing the
 * next button, and next loads LoadingScene with scene number 11.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class cheez_factory : MonoBehaviour
{
    void Update()
    {
        // Escape loads the scene whose build index is one below the current one.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }


    /// <summary>
    /// Because Start returns IEnumerator, Unity runs it as a coroutine, so the two-second wait
    /// keeps the title on screen while the voice clip plays before it slides to local y 4.8.
    /// </summary>
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);

        iTween.MoveTo(GameObject.Find("Cheese_text"), iTween.Hash("y", 1.37f, "time", 1f, "easetype", iTween.EaseType.linear,
          "islocal", true));
        play_sound("lets make cheese from milk (1)",1);
        yield return new WaitForSeconds(2);
        iTween.MoveTo(GameObject.Find("Cheese_text"), iTween.Hash("y", 4.8f, "time", 1f, "easetype", iTween.EaseType.linear,
             "islocal", true));

        // The hand sprite loops toward local (-2.19, 0.04) each second until something stops it.
        iTween.MoveTo(GameObject.Find("hand-1"), iTween.Hash("x", -2.19f, "y", 0.04f, "time", 1f, "easetype", iTween.EaseType.linear,
            "islocal", true,  "looptype", "loop"));

    }

    /// <summary>
    /// Turns the valve, lights the fire and, after three seconds, enables the first handle. The
    /// valve button is disabled first, so it cannot be pressed again during the wait.
    /// </summary>
    IEnumerator walve() {

        play_sound("click-blip (1)",1);
        GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("walve").GetComponent<tk2dButton>().enabled = false;

        iTween.RotateTo(GameObject.Find("walve"), iTween.Hash("z", -33.96,   "easetype", iTween.EaseType.linear, "time", .5f));
        GameObject.Find("fire").GetComponent<SpriteRenderer>().enabled = true;
        play_sound("fire (1)",1);

        yield return new WaitForSeconds(3);
        GameObject.Find("Vector-Smart-Object-copy-107").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled = true;
    }


    void handle1()
    {
        play_sound("click-blip (1)",1);
        GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled = false;

        // Rotates the first handle to z 200 over half a second, then passes control to the second
        // handle's button.
        iTween.RotateTo(GameObject.Find("Vector-Smart-Object-copy-107"), iTween.Hash("z", 200, "easetype", iTween.EaseType.linear, "time", .5f));
        GameObject.Find("Vector-Smart-Object-copy-107").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Vector-Smart-Object-copy-107 (1)").GetComponent<tk2dButton>().enabled = true;

        GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = true;

    }


   IEnumerator handle2() {
        play_sound("click-blip (1)",1);
        GameObject.Find("hand-1 (5)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Vector-Smart-Object-copy-107 (1)").GetComponent<tk2dButton>().enabled = false;

        iTween.RotateTo(GameObject.Find("Vector-Smart-Object-copy-107 (1)"), iTween.Hash("z", 200, "easetype", iTween.EaseType.linear, "time", .5f));

        GameObject.Find("Particle System (1)").GetComponent<ParticleSystem>().Play();
        play_sound("liquid_pouring (1)",1);

        // Pouring starts one second before the layers change; milklayer1 and milklayer are scaled
        // on y over three seconds, the same time the particles run before Stop.
        yield return new WaitForSeconds(1);

        iTween.ScaleTo(GameObject.Find("milklayer1"), iTween.Hash("y", 1.643, "easetype", iTween.EaseType.linear, "time", 3.0f));

        iTween.ScaleTo(GameObject.Find("milklayer"), iTween.Hash("y", 0.7555168, "easetype", iTween.EaseType.linear, "time", 3.0f));


        yield return new WaitForSeconds(3);
        GameObject.Find("Particle System (1)").GetComponent<ParticleSystem>().Stop();

        play_sound("liquid_pouring (1)",0);

        iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", 6.38, "time", 2.0f, "easetype", iTween.EaseType.linear));

        // The two-second wait matches the bowl's two-second move, so the next button and
        // completion particles appear once it has arrived.
        yield return new WaitForSeconds(2);
        GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        action_particle("CompltPartical", 1);
        play_sound("particle1 (1)",1);
    }


/// <summary>
/// Sets LoadingScene.SceneNumber to 11, then replaces the current scene with LoadingScene in Single
/// mode.
/// </summary>
void next() {
        LoadingScene.SceneNumber = 11;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene", UnityEngine.SceneManagement.LoadSceneMode.Single);

    }

    /// <summary>
    /// Plays the named object's particles for 1, stops them for 0, and does nothing for any other
    /// value.
    /// </summary>
    void action_particle(string ob, int i) {
        if (i == 1)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();

        if (i == 0)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
    }

    /// <summary>
    /// Unlike action_particle, any value other than 1 stops the sound.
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
