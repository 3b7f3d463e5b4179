/*
 * Handles two drop targets, chosen by the name of this component's own object: bowl_trigger reacts
 * to the basket and car reacts to the empty oil bottle. Each reaction is a coroutine started by
 * Unity's trigger message that hides the hint hand, takes the dropped object out of play, runs
 * timed tweens, sounds and particles, and then enables the next button. The helpers find objects
 * by name with GameObject.Find, so the names used here must match active scene objects exactly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class machine_trigger : MonoBehaviour
{
    IEnumerator OnTriggerEnter(Collider col)
    {
        if(transform.name == "bowl_trigger")
        {
            if(col.gameObject.name == "basket")
            {
                sprite_renderer_bool("hand-1 (1)", false);
                // Removing Drag and snapping to local (-2.5, 1.55) holds the basket at the bowl
                // while it tilts to -38.12 degrees over 1 s.
                Destroy(col.gameObject.GetComponent<Drag>());
                col.transform.localPosition = new Vector2(-2.5f, 1.55f);
                z_rotate("basket", -38.12f, 1f);
                yield return new WaitForSeconds(1f);

                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                play_sound("drop (1)" , 1);
                // The seeds slide to (0.02, -0.44) over 4 s while the particle and sound run; the
                // 4 s wait keeps both going until the slide ends.
                move_obj("seeds", 0.02f, -0.44f, 4f);
                yield return new WaitForSeconds(4f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                play_sound("drop (1)", 0);
                action_particle("Hit_03", 1);
                play_sound("Clik_1 (1)", 1);
                z_rotate("basket", 0f, 1f);
                move_obj("basket", -6.54f, -0.28f, 1f);
                yield return new WaitForSeconds(1f);
                // The basket is back at (-6.54, -0.28) after the 1 s wait, and only then are the
                // handle button and its hint shown.
                btn_bool("handle", true);
                sprite_renderer_bool("hand-1 (3)", true);

            }
        }
        else if(transform.name == "car")
        {
            if(col.gameObject.name == "oil-empty-bottle")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03 (1)", 1);
                iTween.Stop(GameObject.Find("hand-1 (5)"));
                sprite_renderer_bool("hand-1 (5)", false);
                // Deactivating the bottle removes it from the scene; the car leaves for x 13.91
                // half a second later.
                col.gameObject.SetActive(false);
                yield return new WaitForSeconds(.5f);
                move_obj("car", 13.91f, -1.6f, 1f);
                yield return new WaitForSeconds(.5f);
                sprite_renderer_bool("next", true);
                // The next button is enabled 0.5 s into the car's 1 s exit.
                btn_bool("next", true);
                play_sound("particle 1 (1)", 1);
                action_particle("CompltPartical", 1);
            }
        }
    }
    void btn_bool(string ob , bool flag)
    {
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

    void sprite_renderer_bool(string ob , bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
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
