/*
 * Drives an oil-pressing scene as a chain of timed coroutine steps. Start slides the basket in and
 * shows the first hint hand. rotator runs the press and conveyor. vector_1 turns vector1 and
 * unlocks vector2. vector_2 fills and drains the oil layer, then enables the empty bottle's
 * collider. Each step enables the button for the next step and hides the previous hint sprite, so
 * the steps run in that order. Most scene objects are found by name through small helpers;
 * oil_layer, lines, below_lines and nuts are held in fields instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class oil_factory_2 : MonoBehaviour {

    /// <summary>
    /// oil_layer must carry a UI Image, because vector_2 animates its fillAmount, the fraction of
    /// the image drawn, from 0 to 1.
    /// </summary>
    public GameObject oil_layer;
    public GameObject lines, below_lines;
    public GameObject[] nuts;
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape loads the scene whose build index is one below the current one.
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}

    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_RIGHT);
        move_obj("basket", -3.27f, -0.28f, 1f);
        yield return new WaitForSeconds(1);
        sprite_renderer_bool("hand-1", true);
    }

    IEnumerator rotator()
    {
        play_sound("rotate sound (1)", 1);
        sprite_renderer_bool("hand-1 (3)", false);
        // The handle button is disabled before anything else, so a second press cannot start
        // another overlapping run of this coroutine.
        btn_bool("handle", false);
        GameObject.Find("handle").GetComponent<Animator>().enabled = true;
        sprite_renderer_bool("2nd", true);
        yield return new WaitForSeconds(3);
        sprite_renderer_bool("3rd", true);
        GameObject.Find("seed_particle_2").GetComponent<ParticleSystem>().Play();
        play_sound("drop (1)", 1);
        // Both strips scroll linearly at speed .5 on a repeating loop in local space until the
        // iTween.Stop calls below. The 5 s wait decides how long they run.
        iTween.MoveTo(lines, iTween.Hash("x", 12f, "easeType", iTween.EaseType.linear, "looptype", "loop", "islocal", true, "speed", .5));
        iTween.MoveTo(below_lines, iTween.Hash("x", -7.13f, "easeType", iTween.EaseType.linear, "looptype", "loop", "islocal", true, "speed", .5));
        for (int i = 0; i < nuts.Length; i++)
        {
            nuts[i].GetComponent<Animator>().enabled = true;
        }


        yield return new WaitForSeconds(5);
        GameObject.Find("seed_particle_2").GetComponent<ParticleSystem>().Stop();
        play_sound("drop (1)", 0);
        iTween.Stop(lines);
        iTween.Stop(below_lines);
        for (int i = 0; i < nuts.Length; i++)
        {
            nuts[i].GetComponent<Animator>().enabled = false;
        }
        GameObject.Find("handle").GetComponent<Animator>().enabled = false;
        play_sound("rotate sound (1)", 0);
        // The moving strips are deactivated and replaced by static sprites. GameObject.Find
        // returns only active objects, so the following lookup of "below_lines" cannot resolve to
        // the field object just deactivated.
        lines.SetActive(false);
        below_lines.SetActive(false);
        sprite_renderer_bool("liness", true);
        sprite_renderer_bool("below_lines", true);
        yield return new WaitForSeconds(0.5f);
        // Slides bg to local x -4.78 over 4 s. The matching 4 s wait makes vector1 clickable only
        // after the slide ends.
        move_obj("bg", -4.78f, 0, 4f);
        yield return new WaitForSeconds(4);
        btn_bool("vector1", true);
        sprite_renderer_bool("hand-1 (2)", true);
    }

    void vector_1()
    {
        play_sound("click-blip (1)", 1);
        sprite_renderer_bool("hand-1 (2)", false);
        sprite_renderer_bool("hand-1 (4)", true);
        z_rotate("vector1", 205.45f, 1);
        btn_bool("vector2", true);
    }

    IEnumerator vector_2()
    {
        play_sound("click-blip (1)", 1);
        play_sound("liquid_pouring (1)", 1);
        sprite_renderer_bool("hand-1 (4)", false);
        btn_bool("vector2", false);
        // Fill rises in six steps (.2, .3, .4, .6, .8, 1) taken 0.15 s apart, about 0.9 s in all.
        // oil_layer then scales to y .99 over 4 s, and the fill falls back through the same values
        // to 0. The whole pour takes about 5.8 s before the sounds and hints switch over.
        oil_layer.GetComponent<Image>().fillAmount = .2f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .3f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .4f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .6f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .8f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = 1;
        yield return new WaitForSeconds(.15f);
        scale_obj("oil_layer", .99f, 4);
        yield return new WaitForSeconds(4);
        oil_layer.GetComponent<Image>().fillAmount = 1;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .8f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .6f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .4f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = .2f;
        yield return new WaitForSeconds(.15f);
        oil_layer.GetComponent<Image>().fillAmount = 0;
        yield return new WaitForSeconds(.15f);
        play_sound("liquid_pouring (1)", 0);
        play_sound("Clik_1 (1)", 1);
        action_particle("Hit_03 (2)", 1);
        sprite_renderer_bool("hand-1 (5)", true);
        // The empty bottle's BoxCollider stays off until the pour has fully drained.
        box_collider_bool("oil-empty-bottle", true);


        // The hint hand moves toward local (9.44, -0.07) and repeats from its start. Nothing in
        // this class stops the loop.
        iTween.MoveTo(GameObject.Find("hand-1 (5)"), iTween.Hash("x", 9.44f, "y", -0.07f, "easeType", iTween.EaseType.linear, "looptype", "loop", "islocal", true));



    }
    void next()
    {
        // The static SceneNumber keeps its value across the scene change. It is written before
        // LoadScene is called.
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene");
    }

    ///////////functions

    void btn_bool(string ob, bool flag)
    {
        // Every helper looks its object up by name on each call. GameObject.Find returns null for
        // a missing or inactive object, and the member access that follows then throws.
        GameObject.Find(ob).GetComponent<tk2dButton>().enabled = flag;
    }

    void z_rotate(string ob, float rotate_z, float time)
    {
        iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
    }

    void box_collider_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;
    }

    void move_obj(string ob, float x, float y, float time)
    {
        iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y, "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }

    void scale_obj(string ob, float y, float time)
    {
        iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }

    void change_parent(string ob, string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }

    void sprite_renderer_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
    }

    void action_particle(string ob, int i)
    {
        // Only 1 plays and only 0 stops; any other value does nothing. In play_sound, by contrast,
        // any value other than 1 stops the sound.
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
