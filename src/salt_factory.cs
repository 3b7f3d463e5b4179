/*
 * Runs a salt-crushing scene. Start drops a title banner in, plays a voice line, lifts the banner
 * away and starts a looping hint hand. on_machine spins the machine part and shrinks the salt
 * while a particle stream plays; after about 6 s it stops the spin and enables the colliders on
 * salt_empty and cap. next writes the static scene number and loads the loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class salt_factory : MonoBehaviour
{

	void Update ()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			// Escape loads the scene whose build index is one below the current one.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_LEFT);
        // The banner drops to local y 1.76 over 1 s. The voice starts halfway through the drop,
        // and the banner rises to y 5.80 two seconds later.
        iTween.MoveTo(GameObject.Find("Crush-Salt-Into-Small-Pieces"), iTween.Hash("y", 1.76f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        play_sound("lets crush the salt into small pieces (1)", 1);
        yield return new WaitForSeconds(2);
        iTween.MoveTo(GameObject.Find("Crush-Salt-Into-Small-Pieces"), iTween.Hash("y", 5.80f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
        // The hint hand keeps looping toward local (-5.39, -1.57) until on_machine hides the "hand
        // (3)" sprite.
        iTween.MoveTo(GameObject.Find("handd"), iTween.Hash("x", -5.39f,"y",-1.57f, "easeType", iTween.EaseType.linear, "looptype", "loop","islocal",true));
    }


    IEnumerator on_machine()
    {
        sprite_renderer_bool("hand (3)", false);
        play_sound("mixing-rotate machine (1)", 1);
        // The on button is disabled so a second press cannot restart the run while it is in
        // progress.
        btn_bool("on", false);

        //start_rotate
        iTween.RotateBy(GameObject.Find("Vector-Smart-Object3"), iTween.Hash("z", -180, "easeType", iTween.EaseType.linear, "looptype", "loop", "time", 15f));

        yield return new WaitForSeconds(1f);

        //salt_particle
        GameObject.Find("salt_particle").GetComponent<ParticleSystem>().Play();
        // scale_salt
        scale_obj("salt", 0.8026948f, 5);

        // This wait matches the 5 s scale, so the salt reaches y 0.8026948 before the stream
        // stops.
        yield return new WaitForSeconds(5f);
        //destroy_salt_particle
        GameObject.Find("salt_particle").GetComponent<ParticleSystem>().Stop();
        ////stop_rotate
        play_sound("mixing-rotate machine (1)", 0);
        action_particle("Hit_03 (2)", 1);
        play_sound("Clik_1 (1)", 1);
        // The rotation was set to a 15 s looping cycle, but it is stopped here about 6 s after it
        // began, after the 1 s and 5 s waits.
        iTween.Stop(GameObject.Find("Vector-Smart-Object3"));
        // Both colliders stay off until the crushing has finished.
        box_collider_bool("salt_empty", true);
        box_collider_bool("cap", true);
    }


    void next()
    {
        // The next button is disabled before loading, so a repeated tap does not request the load
        // again.
        btn_bool("next", false);
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene");
    }

    /////functions
    void box_collider_bool(string ob, bool flag)
    {
        // Each helper finds its object by name on every call. A missing or inactive object makes
        // the member access throw.
        GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;
    }

    void btn_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<tk2dButton>().enabled = flag;
    }

    void move_obj(string ob, float x, float y, float time)
    {
        iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y, "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }

    void scale_obj(string ob, float y, float time)
    {
        iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time));
    }

    void change_parent(string ob, string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }

    void z_rotate(string ob, float rotate_z, float time)
    {
        iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
    }

    void sprite_renderer_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
    }

    void drag_destroy(string ob)
    {
        Destroy(GameObject.Find(ob).GetComponent<Drag>());
    }

    void add_drag(string ob)
    {
        GameObject.Find(ob).AddComponent<Drag>();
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
