/*
 * Opens the second egg scene with the chick sound and moves the three entity_000 objects to x
 * −5.28. After 2 seconds it enables the colliders on down_trigger and hen and starts a looping
 * hand hint. Dropping the hen is then handled by egg_trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class egg_scene2 : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(Application.loadedLevel - 1);
    }
    IEnumerator Start()
    {

		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
        play_sound("chicks sound (1)", 1);
            // All three objects share one target but take 7, 6 and 5 seconds, so they move at
            // different speeds. Without islocal, x is a world coordinate.
            iTween.MoveTo(GameObject.Find("entity_000"), iTween.Hash("x", -5.28, "easeType", iTween.EaseType.linear, "time", 7f));
            iTween.MoveTo(GameObject.Find("entity_000 (1)"), iTween.Hash("x", -5.28, "easeType", iTween.EaseType.linear, "time", 6f));
            iTween.MoveTo(GameObject.Find("entity_000 (2)"), iTween.Hash("x", -5.28, "easeType", iTween.EaseType.linear, "time", 5f));
            yield return new WaitForSeconds(2);
          // The colliders turn on only after the 2 second wait, so the hen cannot trigger the drop
          // before then.
          GameObject.Find("down_trigger").GetComponent<BoxCollider>().enabled = true;
          GameObject.Find("hen").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = true;
            // With looptype loop the hint jumps back to its start and repeats until something
            // stops it.
            iTween.MoveTo(GameObject.Find("hand-1"), iTween.Hash("x", 1.46, "y", -1.83, "easeType", iTween.EaseType.linear, "time", 1f, "looptype", "loop"));
        


    }
    /// <summary>
    /// With i equal to 1 it plays, with 0 it stops, and with any other value it does nothing.
    /// </summary>
    void action_particle(string ob, int i)
    {

        if (i == 1)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        if (i == 0)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
    }

    /// <summary>
    /// Any value other than 1 stops the sound.
    /// </summary>
    void play_sound(string ob, int i)
    {

        if (i == 1)
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        else
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();
    }
}
