/*
 * Drives the closing celebration scene: Awake shows one of three shape objects chosen by
 * GameManager.Instance.shape, Start plays a short intro and then starts two self-restarting
 * coroutines, one blinking the eye objects and one repeating praise clips, and Escape goes back
 * one scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class last_scene : MonoBehaviour
{

    public GameObject close_eyes;
    public GameObject close_eyes2;

    public GameObject heart;
    public GameObject house;
    public GameObject couple;
    /// <summary>
    /// Escape loads the scene whose build index is one below the current one.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    /// <summary>
    /// Runs before Start, so the chosen shape is active before the intro plays; shape values other
    /// than 1, 2 or 3 activate none of the three.
    /// </summary>
    void Awake()
    {
        if(GameManager.Instance.shape == 1)
        {
            heart.SetActive(true);
        }
        if (GameManager.Instance.shape == 2)
        {
            house.SetActive(true);
        }
        if (GameManager.Instance.shape == 3)
        {
            couple.SetActive(true);
        }
    }

    // Use this for initialization
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
        // The celebration object drops to local y 2.55 over 1 s, the voice starts 0.5 s in, and 2
        // s later it rises back to y 5.8.
        iTween.MoveTo(GameObject.Find("celebration"), iTween.Hash("y", 2.55f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal" , true));
        yield return new WaitForSeconds(.5f);
        play_sound("lets enjoy the party (1)", 1);
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("celebration"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        StartCoroutine(eye_close());
        StartCoroutine(sounds());
    }

    void home()
    {
        Application.LoadLevel("Main");
    }

    /// <summary>
    /// Plays the two praise clips 2 s apart, then starts a new copy of itself, so the pair repeats
    /// every 4 s while this object is active.
    /// </summary>
    IEnumerator sounds()
    {
        play_sound("Outstanding (1)", 1);
        yield return new WaitForSeconds(2f);
        play_sound("Splendid! (1)", 1);
        yield return new WaitForSeconds(2f);
        StartCoroutine(sounds());
    }

    /// <summary>
    /// Both eye objects follow close_eyes's active state, so they toggle together every 0.5 s; each
    /// pass starts a fresh copy of this coroutine.
    /// </summary>
    IEnumerator eye_close()
    {
        if (close_eyes.active)
        {
            close_eyes.SetActive(false);
            close_eyes2.SetActive(false);
        }
        else
        {
            close_eyes.SetActive(true);
            close_eyes2.SetActive(true);
        }
        yield return new WaitForSeconds(.5f);
        StartCoroutine(eye_close());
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
