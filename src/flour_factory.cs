/*
 * Runs the wheat-to-flour scene in stages. Each roller tap rocks the roller, grows the wheat-seeds
 * pile and reveals the next five wheat sprites, then re-enables the roller. wheatFalling counts
 * these batches. Once it passes 40, the else branch pans the scene, moves the roller and net away,
 * and shows the hint for the on button. machineOn starts the looping rotation, enables the bucket
 * collider and moves the hint. next records flourFactory in GameManager before loading.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class flour_factory : MonoBehaviour
{
    public GameObject flourPack=null;
    public GameObject next_btn=null;
    /// <summary>
    /// The exclusive end index of the next wheat batch, starting at 5 and growing by 5 each tap.
    /// </summary>
    int wheatFalling = 5;
    float seed_scale = 0.4369737f;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(Application.loadedLevel - 1);
    }
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
        iTween.MoveTo(GameObject.Find("flourrr"), iTween.Hash("y", 2.07f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        play_sound("lets make flour from wheat (1)", 1);
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("flourrr"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        // The looping hint starts only after the title has moved away.
        iTween.MoveTo(GameObject.Find("hand-1"), iTween.Hash("x", -5.45, "y", -0.85, "easetype", iTween.EaseType.linear, "time", 1f, "islocal", true, "looptype", "loop"));
    }
    IEnumerator roller()
    {
        play_sound("popup (6)", 1);
        // Turned off while the roller turns, and back on once its batch has dropped.
        GameObject.Find("roller").GetComponent<tk2dButton>().enabled = false;
        wheatFalling += 5;
        // seed_scale rises by 0.11 per tap, for example 0.4369737 + 7 × 0.11 = 1.2069737 after
        // seven taps.
        seed_scale += 0.11f;
        iTween.RotateTo(GameObject.Find("roller"), iTween.Hash("z",21.93, "easetype", iTween.EaseType.linear, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(GameObject.Find("roller"), iTween.Hash("z", -0.4, "easetype", iTween.EaseType.linear, "time", 0.5f));
        iTween.ScaleTo(GameObject.Find("wheat-seeds"), iTween.Hash("y", seed_scale, "easetype", iTween.EaseType.linear, "time", 4f, "islocal", true));

        // Tap 7 raises wheatFalling to 40 and still reveals a batch. Tap 8 raises it to 45 and
        // takes the else branch.
        if (wheatFalling <= 40)
        {
            play_sound("weat falling", 1);
            Debug.Log("" + wheatFalling + "");
            // On tap 1 wheatFalling is 10, so i runs from 5 to 9 and wheat (5) to wheat (9)
            // appear. Across seven taps that covers wheat (5) to wheat (39).
            for (int i = wheatFalling - 5; i < wheatFalling; i++)
            {
                if (i < 41)
                {
                    Debug.Log("wheat (" + i + ")");
                    GameObject.Find("wheat (" + i + ")").GetComponent<SpriteRenderer>().enabled = true;
                    // Each sprite waits 0.25 seconds before it moves, so a batch takes 1.25
                    // seconds before the roller is re-enabled.
                    yield return new WaitForSeconds(0.25f);
                    // No time or islocal is passed, so the grain moves in world space over
                    // iTween's default duration.
                    iTween.MoveTo(GameObject.Find("wheat (" + i + ")"), iTween.Hash("x",2.77, "y", -1.95));
                }
            }
            play_sound("weat falling", 0);
            GameObject.Find("roller").GetComponent<tk2dButton>().enabled = true;
        }
        else
        {
            play_sound("weat falling", 0);
            GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = false;
            // The roller stays disabled from here, which ends the tapping stage.
            GameObject.Find("roller").GetComponent<tk2dButton>().enabled = false;
            yield return new WaitForSeconds(4);
            iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -0.88f, "easetype", iTween.EaseType.linear, "time", 4f));
            iTween.MoveTo(GameObject.Find("cleaning-net"), iTween.Hash("x", 29.08f, "easetype", iTween.EaseType.linear, "speed", 30f, "islocal", true));
            iTween.MoveTo(GameObject.Find("roller"), iTween.Hash("x", 31, "easetype", iTween.EaseType.linear, "speed", 30f, "islocal", true));
            // Moves the seven objects cuting-wheat (0) to cuting-wheat (6) out to x 31 along with
            // the roller.
            for (int i = 0; i < 7; i++)
            {

                iTween.MoveTo(GameObject.Find("cuting-wheat (" + i + ")"), iTween.Hash("x", 31, "easetype", iTween.EaseType.linear, "speed", 30f, "islocal", true));
            }
            yield return new WaitForSeconds(4);
            GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    /// <summary>
    /// The on button is disabled so the machine starts only once. GameObject.Find matches names
    /// exactly, so this button is on in lowercase.
    /// </summary>
    void machineOn()
    {
        play_sound("click-blip (1)", 1);
        play_sound("mixing-rotate machine", 1);
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("bucket").GetComponent<BoxCollider>().enabled = true;
        // Spins Vector-Smart-Object5 toward −1800 degrees at speed 50, restarting on every loop.
        iTween.RotateTo(GameObject.Find("Vector-Smart-Object5"), iTween.Hash("z", -1800, "easetype", iTween.EaseType.linear, "speed", 50f, "looptype", "loop"));
        GameObject.Find("hand-1 (4)").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("hand-1 (4)"), iTween.Hash("x", 1.81, "y", 2.44, "easetype", iTween.EaseType.linear, "time", 1f, "islocal", true, "looptype", "loop"));
    }
    void next()
    {
       next_btn.GetComponent<tk2dButton>().enabled=false;
       // The flag is set before the scene change, so it is already stored when LoadingScene opens
       // with SceneNumber 2.
       GameManager.Instance.flourFactory = true;
	   LoadingScene.SceneNumber = 2;
		SceneManager.LoadScene("LoadingScene");
		
    }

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
