/*
 * Runs the cow-fetching intro scene. Start drops a title object in and out, drives the cart in
 * while its four tyres turn, then shows a hint hand, enables the door button and sends the cart
 * onward. doorOpen walks the cow out through overlapping tweens, scrolls the background, and ends
 * by showing the next button, whose next method records a scene number and loads the loading
 * scene. Escape returns to the previous build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class milkFactory : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
    // Use this for initialization
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
        // The title object drops to local y 1.85, its voice line starts 0.5 s later, and after 2 s
        // more it slides up to y 5.8.
        iTween.MoveTo(GameObject.Find("Vector-Smart-Object11"), iTween.Hash("y", 1.85f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(.5f);
        play_sound("its time to get fresh milk from cow (1)", 1);
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("Vector-Smart-Object11"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1f);
        play_sound("wooden cart (1)", 1);
        // The clouds tween loops at speed 0.5 toward x 21.48, so it keeps running for the whole
        // scene.
        iTween.MoveTo(GameObject.Find("clouds"), iTween.Hash("x", 21.48, "speed" , .5f , "looptype", "loop" , "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("clouds"), iTween.Hash("x", 21.48,"speed", .5f, "looptype", "loop", "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("cart"), iTween.Hash("x", 6.69, "y" , -.87, "time", 3, "easetype", iTween.EaseType.linear));
        // Each tyre rotates to z 203.3 over the same 3 s as the cart's drive to (6.69, -0.87), and
        // the 3 s wait holds the door back until the cart stops.
        iTween.RotateTo(GameObject.Find("tyre1"), iTween.Hash("z" , 203.3, "time" , 3 , "easetype" , iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("tyre2"), iTween.Hash("z", 203.3, "time", 3, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("tyre3"), iTween.Hash("z", 203.3, "time", 3, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("tyre4"), iTween.Hash("z", 203.3, "time", 3, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3f);
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = true;
        // The hint and door button come on only after the cart has arrived; the cart then
        // continues to x 34.58 at speed 13.
        GameObject.Find("door").GetComponent<tk2dButton>().enabled = true;
        iTween.MoveTo(GameObject.Find("cart"), iTween.Hash("x", 34.583937, "y", -.943545, "speed", 13, "easetype", iTween.EaseType.linear));

    }

    IEnumerator doorOpen()
    {
        play_sound("open door (1)", 1);
        GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
         

        // The door's x scale is tweened to -1.27; after 2 s the cow is sent through several
        // waypoints one second apart, each MoveTo started while the previous one is still running.
        iTween.ScaleTo(GameObject.Find("door"), iTween.Hash("x", -1.27));

        yield return new WaitForSeconds(2);
        iTween.MoveTo(GameObject.Find("cow"), iTween.Hash("x", -5.53, "y", -1.01,"time" , 4 , "easetype" , iTween.EaseType.linear , "islocal" , true, "speed" , 1));
        play_sound("cow_bell", 1);
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("cow"), iTween.Hash("x", -1.59, "y", -1.51, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 1));
        // The background scrolls to local x -4.8 along with the cow's second move.
        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -4.8, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 1));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("cow"), iTween.Hash("x", -.71, "y", -1.65, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 1));
        play_sound("cow_sound", 1);
        iTween.MoveTo(GameObject.Find("cow"), iTween.Hash("x", -1.59, "y", -1.51, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 1));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("cow"), iTween.Hash("x", 7.33, "y", -2.07, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 1));
        play_sound("cow_sound", 1);

        // The 14 s wait lets the cow's last move to (7.33, -2.07) play out before its bell stops
        // and its Animator is switched off.
        yield return new WaitForSeconds(14f);
        play_sound("cow_sound", 1);
        play_sound("cow_bell", 0);
        GameObject.Find("cow").GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(.5f);
        GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;


        action_particle("CompltPartical", 1);
        play_sound("particle 1 (1)", 1);

    }

    /// <summary>
    /// The button is disabled first; SceneNumber is a static field, so the 4 set here is still in
    /// place when the scripts of LoadingScene run.
    /// </summary>
    void next()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        LoadingScene.SceneNumber = 4;
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// 1 plays and 0 stops the named particle system; other values do nothing.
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
    /// 1 plays the named AudioSource; any other value stops it.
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
