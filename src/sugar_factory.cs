/*
 * Runs the sugarcane scene's intro and its drying machine. Start resets the shared drag counter,
 * slides a title banner in and out and starts a looping hint hand. onDryMachine, entered from
 * outside this class, spins the dryer, hides a batch of water-drop sprites chosen by the name of
 * GameManager.Instance.dryObj and then re-enables dragging for that object. next() hands scene 6
 * to the loading scene.
 */
using UnityEngine;
using System.Collections;

public class sugar_factory : MonoBehaviour {

    public GameObject bowl_Ganna;

    public AudioSource click_sound;
    public AudioSource cutting_sound;
    public AudioSource leave_cutting;
    public AudioSource ganna_place;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    IEnumerator Start()
    {
        // Drag.leaveCounter is static and keeps its value across scene loads, so it is reset here
        // each time this scene starts.
        Drag.leaveCounter = 0;
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);

        // The title slides to local y 2.05 in 1 s, its voice-over plays 0.5 s in, and the title
        // slides off to y 5.8 after two more seconds.
        iTween.MoveTo(GameObject.Find("lets-make-sugar-from-sugarcane"), iTween.Hash("y", 2.05f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5F);
        play_sound("lets make sugar from sugarcane (1)", 1);

        yield return new WaitForSeconds(2f);

        iTween.MoveTo(GameObject.Find("lets-make-sugar-from-sugarcane"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

        // Looping hint movement. With loop, the hand jumps back to its start and repeats the move
        // every second.
        iTween.MoveTo(GameObject.Find("hand-1"), iTween.Hash("x", -6.63f, "y", -0.62f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
    }



    /// <summary>
    /// Dryer run. It disables the on button, swings both dryer parts about y in ping-pong, clears
    /// one range of water drops at 0.2 s each and stops the fan sound. After 3 s it stops the swing
    /// and makes dryObj draggable again.
    /// </summary>
    IEnumerator onDryMachine()
    {
        play_sound("fan (1)", 1);
        GameObject.Find("hand-1 (7)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;

        iTween.RotateTo(GameObject.Find("dry-part2"), iTween.Hash("y", 26.45, "time", 1.5f, "looptype", "pingpong", "speed", 100));
        iTween.RotateTo(GameObject.Find("dry-part1"), iTween.Hash("y", 30.25, "time", 1.5F, "looptype", "pingpong", "speed", 100));

        // The four names map to drop ranges 0–22, 23–44, 45–66 and 67–88. For example, ganna
        // clears 23 drops in about 4.6 s, and each of the others clears 22 drops in about 4.4 s.
        if (GameManager.Instance.dryObj.name == "ganna")
        {
            for (int i = 0; i < 23; i++)
            {
                yield return new WaitForSeconds(0.2f);
                // Drops are hidden by zeroing alpha rather than deactivating them, so the objects
                // stay findable by name.
                GameObject.Find("water drop (" + i + ")").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            }
            play_sound("fan (1)", 0);
            // Only the first cane shows the hand-1 (8) hint after drying.
            GameObject.Find("hand-1 (8)").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("hand-1 (8)"), iTween.Hash("x", 6.58f, "y", -2.27f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
        }

        if (GameManager.Instance.dryObj.name == "ganna (1)")
        {
            for (int i = 23; i < 45; i++)
            {
                yield return new WaitForSeconds(0.2f);
                GameObject.Find("water drop (" + i + ")").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            }
            play_sound("fan (1)", 0);
        }

        if (GameManager.Instance.dryObj.name == "ganna (2)")
        {
            for (int i = 45; i < 67; i++)
            {
                yield return new WaitForSeconds(0.2f);
                GameObject.Find("water drop (" + i + ")").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            }
            play_sound("fan (1)", 0);
        }

        if (GameManager.Instance.dryObj.name == "ganna (3)")
        {
            for (int i = 67; i < 89; i++)
            {
                yield return new WaitForSeconds(0.2f);
                GameObject.Find("water drop (" + i + ")").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            }
            play_sound("fan (1)", 0);
        }



        // A 3 s pause after the last drop before the dryer stops.
        yield return new WaitForSeconds(3f);
        // iTween.Stop on each part ends its ping-pong rotation, wherever in the swing that part
        // happens to be.
        iTween.Stop(GameObject.Find("dry-part2"));
        iTween.Stop(GameObject.Find("dry-part1"));

        // The collider is restored first, and the Drag component is added 0.2 s later.
        GameManager.Instance.dryObj.GetComponent<BoxCollider>().enabled = true;

        yield return new WaitForSeconds(0.2f);
        GameManager.Instance.dryObj.AddComponent<Drag>();
        // Enabling dryDownTrigger after Drag is attached lets the dried cane be dropped only once
        // it can actually be dragged.
        GameObject.Find("dryDownTrigger").GetComponent<BoxCollider>().enabled = true;
       
    }

    void next()
    {
        // Disabled before the load so that a second press cannot trigger another load.
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        LoadingScene.SceneNumber = 6;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
    }



    /// <summary>
    /// 1 plays the named particle system and 0 stops it; other values do nothing.
    /// </summary>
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
    /// 1 plays the named AudioSource, and any other value stops it.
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
