/*
 * Runs a second cheese-making scene in which three handles release sugar, milk and lemon in turn,
 * and a door is opened and later closed. Each handle coroutine disables its own tk2dButton, runs
 * its particles for three seconds and then enables the next handle's button. The lemon step ends
 * the chain by showing next_btn. The doorOpen flag makes open_door a two-phase step. The first
 * call opens the door and enables the bowl's collider, and the second call closes the door and
 * shows the next button, which loads LoadingScene with scene number 12.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cheez_factory2 : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    /// <summary>
    /// Starts false and is set by the first open_door call but never cleared, so every later call
    /// takes the closing branch.
    /// </summary>
    bool doorOpen;

    private void Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
    }

    IEnumerator open_door() {
        play_sound("open door (1)",1);
        // The door button is disabled on both branches; cheez_trigger re-enables it when the bowl
        // reaches fridge_col, which is what allows the second, closing call.
        GameObject.Find("open-door").GetComponent<tk2dButton>().enabled = false;
        if (!doorOpen)
        {
            GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
            doorOpen = true;
            iTween.MoveTo(GameObject.Find("open-door"), iTween.Hash("x",-2.13 ,"time", 1.0f, "easetype", iTween.EaseType.linear,
           "islocal", true));

            yield return new WaitForSeconds(1);
            // The bowl's collider is only enabled after the door's one-second slide to local x
            // -2.13, so the bowl cannot be placed while the door is still moving.
            GameObject.Find("bowl").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("hand-1 (1)"), iTween.Hash("x", -3.97, "y", -0.12, "time", 1f, "easetype", iTween.EaseType.linear,
           "islocal", true, "looptype", "loop"));
        }
        else
        {
            
            // Closing slides the door back to local x -4.11 before the next button and completion
            // particles appear.
            iTween.MoveTo(GameObject.Find("open-door"), iTween.Hash("x", -4.11, "time", 1.0f, "easetype", iTween.EaseType.linear,
           "islocal", true));

            yield return new WaitForSeconds(1);

            GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;

            GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = false;
            play_sound("particle1 (1)",1);
            action_particle("CompltPartical", 1);
        }
    }

    void next() {
        // Disables the next button, sets LoadingScene.SceneNumber to 12 and replaces the current
        // scene.
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        LoadingScene.SceneNumber = 12;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
    }

    IEnumerator sugar_handle() {
        iTween.RotateTo(GameObject.Find("Vector-Smart-Object (1)"), iTween.Hash("z", 103.46, "time", 1f, "easetype", iTween.EaseType.linear,
          "islocal", true));
        GameObject.Find("Vector-Smart-Object (1)").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Play();

        // The sugar step stops its particles and then enables the milk handle; milk_handle does
        // these in the other order, but both happen in the same frame.
        yield return new WaitForSeconds(3);
        GameObject.Find("sugarParticle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Vector-Smart-Object").GetComponent<tk2dButton>().enabled = true;
    }

    IEnumerator milk_handle() {


        iTween.RotateTo(GameObject.Find("Vector-Smart-Object"), iTween.Hash("z", 103.46, "time", 1f, "easetype", iTween.EaseType.linear,
         "islocal", true));

        GameObject.Find("Vector-Smart-Object").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("milk_particle").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(3);
        GameObject.Find("Vector-Smart-Object (2)").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("milk_particle").GetComponent<ParticleSystem>().Stop();
    }

    IEnumerator lemon_handle() {


        iTween.RotateTo(GameObject.Find("Vector-Smart-Object (2)"), iTween.Hash("z", 103.46, "time", 1f, "easetype", iTween.EaseType.linear,
         "islocal", true));

        GameObject.Find("Vector-Smart-Object (2)").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("lemon_particle").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(3);
        // No button is enabled here; only next_btn's sprite is shown.
        GameObject.Find("next_btn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("lemon_particle").GetComponent<ParticleSystem>().Stop();
    }

    void action_particle(string ob, int i)
    {
        if (i == 1)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();

        if (i == 0)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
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
