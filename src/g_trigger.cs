/*
 * Runs two drag-and-drop steps of a loading scene from trigger hits: the component sits on objects
 * named milk_colider and box, and OnTriggerEnter picks a branch by its own object's name and then
 * by the name of whatever entered. Each branch is a coroutine that removes the dragged object's
 * Drag component, snaps it into place and then plays timed tweens, sounds and particles, with each
 * wait matched to the tween just started. Branches hand off by switching colliders, buttons and
 * looping hint hands on: the bottle leads to the machine, and the cap leads to the truck.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class g_trigger : MonoBehaviour
{

    /// <summary>
    /// Unity runs this message as a coroutine because it returns IEnumerator, so the waits delay
    /// the later steps without blocking other scripts.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        if(transform.name == "milk_colider")
        {
            if(col.gameObject.name == "milk-bottle")
            {
                // The looping hint hand is stopped and hidden, and the bottle loses its Drag so
                // the player cannot move it while it is held at the pour position.
                iTween.Stop(GameObject.Find("hand"));
                play_sound("liquid pour (1)", 1);
                sprite_renderer_bool("hand", false);
                // Switching this trigger off keeps further contacts from restarting the pour until
                // it is switched back on near the end.
                box_collider_bool("milk_colider", false);
                drag_destroy("milk-bottle");
                col.gameObject.transform.position = new Vector2(-.78f, 1.63f);
                // Tilts the bottle to -57.73 degrees over 0.5 s; the following 0.5 s wait lets the
                // tilt finish before the milk particles start.
                z_rotate("milk-bottle", -57.73f, .5f);
                yield return new WaitForSeconds(.5f);
                action_particle("milk_particle", 1);
                yield return new WaitForSeconds(.5f);
                // Tweens the milk layer's y scale to -1.014186 over 3 s, and the 3 s wait below
                // lets it finish before the pour stops.
                scale_obj("milklayer", -1.014186f, 3f);
                yield return new WaitForSeconds(3f);
                action_particle("milk_particle", 0);
                play_sound("liquid pour (1)", 0);
                z_rotate("milk-bottle", 0f, .5f);
                // The bottle is set upright at a resting spot, then the machine slides in over 1
                // s.
                col.gameObject.transform.position = new Vector2(-3.87f, -1.73f);
                yield return new WaitForSeconds(.5f);
                move_obj("machine", -7.09f, 1.88f, 1f);
                yield return new WaitForSeconds(.5f);
                // Re-enables this trigger and the machine's collider so the machine branch can
                // fire, and starts the next looping hint toward local (-3.45, 1.48).
                box_collider_bool("milk_colider", true);
                box_collider_bool("machine" , true);
                sprite_renderer_bool("hand (1)", true);
                iTween.MoveTo(GameObject.Find("hand (1)"), iTween.Hash("x", -3.45f, "y", 1.48f, "easeType", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
            }
            if(col.gameObject.name == "machine")
            {
                iTween.Stop(GameObject.Find("hand (1)"));
                sprite_renderer_bool("hand (1)", false);
                play_sound("Clik_1 (1)", 1);
                // This trigger is switched off again, so after the machine is placed neither
                // branch of milk_colider can run.
                box_collider_bool("milk_colider", false);
                drag_destroy("machine");
                // The machine is snapped to (-2.8, 2.8) and then lowered to y 1.64 over 1 s; its
                // button is only enabled after that wait, once it has settled.
                col.gameObject.transform.localPosition = new Vector2(-2.8f, 2.8f);
                move_obj("machine", -2.8f, 1.64f, 1f);
                yield return new WaitForSeconds(1f);
                btn_bool("machine",true);
                sprite_renderer_bool("hand (2)", true);
                
            }
        }
        else if(transform.name == "box")
        {
            if(col.gameObject.name == "cap")
            {
                sprite_renderer_bool("hand (5)", false);
                iTween.Stop(GameObject.Find("hand (5)"));
                play_sound("Clik_1 (2)", 1);
                action_particle("Hit_03 (1)", 1);
                drag_destroy("cap");
                // Snaps the cap above its seat at local (0.4, 0.2), then lowers it to (0.4, -0.2)
                // over 1 s.
                col.gameObject.transform.localPosition = new Vector2(.4f, .2f);
                move_obj("cap", .4f, -.2f, 1f);
                yield return new WaitForSeconds(1f);
                move_obj("truck", 6.77f, -1.260018f, 3f);
                play_sound("Truck (1)", 1);
                // The tyre animators run only for the 3 s the truck takes to reach x 6.77 and are
                // switched off when it stops.
                GameObject.Find("tyer").GetComponent<Animator>().enabled = true;
                GameObject.Find("tyer-front").GetComponent<Animator>().enabled = true;

                yield return new WaitForSeconds(3f);
                play_sound("Truck (1)", 0);
                GameObject.Find("tyer-front").GetComponent<Animator>().enabled = false;
                GameObject.Find("tyer").GetComponent<Animator>().enabled = false;
                // Parenting the cap to the box makes it follow the box, and the Drag added to the
                // box makes the box the next thing the player moves toward the truck.
                change_parent("cap", "box");
                add_drag("box");
                sprite_renderer_bool("hand (6)", true);
                iTween.MoveTo(GameObject.Find("hand (6)"), iTween.Hash("x", 4.6f, "y", .35f, "easeType", iTween.EaseType.linear, "looptype", "loop", "islocal", true));
            }
            if(col.gameObject.name == "truck")
            {
                sprite_renderer_bool("hand (6)", false);
                iTween.Stop(GameObject.Find("hand (6)"));
                play_sound("Clik_1 (2)", 1);
                action_particle("Hit_03 (2)", 1);
                Debug.Log("truck");
                // Hiding the box, front, cap and cream layer sprites takes the package out of view
                // before the truck leaves for x 12.77.
                sprite_renderer_bool("box", false);
                sprite_renderer_bool("front", false);
                sprite_renderer_bool("cap", false);
                sprite_renderer_bool("cream-layer", false);
                yield return new WaitForSeconds(1f);
                Debug.Log("after wait");
                move_obj("truck", 12.77f, -1.260018f, 1f);
                play_sound("Truck (1)", 1);
                yield return new WaitForSeconds(1f);
                play_sound("Truck (1)", 0);
                // The next button is shown and enabled together with the completion sound and
                // particles once the truck has left.
                sprite_renderer_bool("next", true);
                btn_bool("next", true);
                play_sound("particle 1 (1)", 1);
                action_particle("CompltPartical", 1);

            }
        }
    }

    void box_collider_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;
    }

    void btn_bool(string ob , bool flag)
    {
        GameObject.Find(ob).GetComponent<tk2dButton>().enabled = flag;
    }

    /// <summary>
    /// Tweens the named object's local x and y linearly over the given seconds.
    /// </summary>
    void move_obj(string ob , float x , float y , float time)
    {
        iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x , "y", y , "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }

    /// <summary>
    /// Tweens only the y scale; unlike move_obj there is no islocal key.
    /// </summary>
    void scale_obj(string ob , float y , float time)
    {
        iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time));
    }

    void change_parent(string ob , string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }

    void z_rotate(string ob , float rotate_z , float time)
    {
        iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
    }

    void sprite_renderer_bool(string ob , bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
    }

    /// <summary>
    /// Removes the Drag component so the object can no longer be dragged; Unity's Destroy takes
    /// effect at the end of the frame.
    /// </summary>
    void drag_destroy(string ob)
    {
        Destroy(GameObject.Find(ob).GetComponent<Drag>());
    }

    void add_drag(string ob)
    {
        GameObject.Find(ob).AddComponent<Drag>();
    }

    /// <summary>
    /// 1 plays and 0 stops the named particle system; any other value does nothing.
    /// </summary>
    void action_particle(string ob , int i)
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
    /// 1 plays the named AudioSource and any other value stops it.
    /// </summary>
    void play_sound(string ob , int i)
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
