/*
 * Handles drop targets across the cheese scenes. The same component sits on several trigger
 * colliders, and OnTriggerEnter branches first on this object's own name and then on the entering
 * object's name. milk_collider accepts three bottles in a fixed chain: milk-bottle3, then
 * milk-bottle1, then milk-bottle-2. Each bottle pours and then enables the next bottle's collider
 * and hand sprite. fridge_col and vector_col accept the bowl, vector_down accepts cheezz, and van
 * accepts pack-chesse. Each of these snaps the object into place, plays a click and a hit
 * particle, and enables the next control. Bottles are returned to
 * GameManager.Instance.is_old_position, which this code only reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cheez_trigger : MonoBehaviour {

  
    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so each matching entry starts its
    /// own sequence and the waits inside it do not block the frame.
    /// </summary>
    IEnumerator   OnTriggerEnter(Collider col)
    {
        if (transform.name == "milk_collider")
        {
            if (col.gameObject.name == "milk-bottle3")
            {
                play_sound("liquid_pouring (1)", 1);
                iTween.Stop(GameObject.Find("hand-1"));
                GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
                // The bottle is snapped to local (-3.38, -0.44), and its Drag component is
                // destroyed, so it cannot be moved while it tilts to z -64.5 and pours.
                col.gameObject.transform.localPosition = new Vector2(-3.38f, -.44f);
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -64.5, "easetype", iTween.EaseType.linear, "time", 1f));

                // Waits one second for the tilt to finish, then runs the particles for three
                // seconds.
                yield return new WaitForSeconds(1);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(3);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
                play_sound("liquid_pouring (1)", 0);

                // Put back at a world position, unlike the local position used to snap it, then
                // turned upright over half a second.
                col.gameObject.transform.position = GameManager.Instance.is_old_position;
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "time", .5f));
                // Enabling milk-bottle1's BoxCollider is what lets the second bottle register with
                // this trigger next.
                GameObject.Find("milk-bottle1").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = true;
                iTween.MoveTo(GameObject.Find("hand-1 (1)"), iTween.Hash("x", -2.19f, "y", 0.04f, "time", 1f, "easetype", iTween.EaseType.linear,
            "islocal", true, "looptype", "loop"));

            }

            if (col.gameObject.name == "milk-bottle1")
            {
                play_sound("liquid_pouring (1)", 1);
                iTween.Stop(GameObject.Find("hand-1 (1)"));
                GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = false;
                col.gameObject.transform.localPosition = new Vector2(-3.38f, -.44f);
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -64.5, "easetype", iTween.EaseType.linear, "time", 1f));

                yield return new WaitForSeconds(1);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(3);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
                play_sound("liquid_pouring (1)", 0);

                col.gameObject.transform.position = GameManager.Instance.is_old_position;
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "time", .5f));
                GameObject.Find("milk-bottle-2").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = true;
                iTween.MoveTo(GameObject.Find("hand-1 (2)"), iTween.Hash("x", -2.19f, "y", 0.04f, "time", 1f, "easetype", iTween.EaseType.linear,
            "islocal", true,  "looptype", "loop"));

            }

            if (col.gameObject.name == "milk-bottle-2")
            {
                play_sound("liquid_pouring (1)", 1);
                iTween.Stop(GameObject.Find("hand-1 (2)"));
                GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = false;
                col.gameObject.transform.localPosition = new Vector2(-3.38f, -.44f);
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -64.5, "easetype", iTween.EaseType.linear, "time", 1f));

                yield return new WaitForSeconds(1);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
                // Only the last bottle changes milklayer, scaling it to y 1.189 over the same
                // three seconds the particles run.
                iTween.ScaleTo(GameObject.Find("milklayer"), iTween.Hash("y", 1.189, "easetype", iTween.EaseType.linear, "time", 3.0f));
                yield return new WaitForSeconds(3);
                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
                play_sound("liquid_pouring (1)", 0);
                col.gameObject.transform.position = GameManager.Instance.is_old_position;
                iTween.RotateTo(col.gameObject, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "time", .5f));

                // The background moves to x -1.43 over four seconds, and hand-1 (3) appears after
                // three of them.
                iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -1.43, "time", 4.0f, "easetype", iTween.EaseType.linear));

                yield return new WaitForSeconds(3);
                GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled = true;

            }
        }



        if (transform.name == "fridge_col")
        {
            if (col.gameObject.name == "bowl")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                iTween.Stop(GameObject.Find("hand-1 (1)"));
                GameObject.Find("hand-1 (1)").GetComponent<SpriteRenderer>().enabled = false;

                // The bowl is snapped to local (-3.97, -0.04) and then moved to world y -1.7 over
                // one second; its Drag component is left in place.
                col.gameObject.transform.localPosition = new Vector2(-3.97f, -.04f);
                iTween.MoveTo(col.gameObject, iTween.Hash("y", -1.7, "time", 1f, "easetype", iTween.EaseType.linear));

                yield return new WaitForSeconds(1);
                GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = true;
                // Re-enabling the door button here is what lets cheez_factory2.open_door run its
                // closing branch.
                GameObject.Find("open-door").GetComponent<tk2dButton>().enabled = true;

            }
        }

        if (transform.name == "vector_col")
        {
            if (col.gameObject.name == "bowl")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                col.gameObject.transform.localPosition = new Vector2(-5.79f, -1.09f);
                // Disabling both the bowl's collider and this trigger's collider keeps the bowl
                // from firing this branch again.
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                iTween.Stop(GameObject.Find("hand-1 (1)"));
                // Sets the static cheez_fact_4.doorIndication flag, then moves hand-1 (1) out to
                // (20, 20, 1) rather than hiding its sprite.
                cheez_fact_4.doorIndication = true;
                GameObject.Find("hand-1 (1)").transform.position = new Vector3(20, 20f, 1);

                GameObject.Find("hand-1 (2)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("door").GetComponent<tk2dButton>().enabled = true;
            }
        }

        if (transform.name == "vector_down")
        {
            if (col.gameObject.name == "cheezz")
            {
                action_particle("Hit_03 (1)", 1);
                play_sound("Clik_1 (1)", 1);
                iTween.Stop(GameObject.Find("hand-1 (5)"));
                // hand-1 (5) is stopped and moved to local (-0.97, 1.06) rather than hidden, and
                // this trigger's collider is turned off after the cheese is fixed in place.
                GameObject.Find("hand-1 (5)").transform.localPosition = new Vector2(-.97f, 1.06f);
                col.gameObject.transform.localPosition = new Vector2(2.41f, -.43f);
                Destroy(col.gameObject.GetComponent<Drag>());
                GetComponent<BoxCollider>().enabled = false;

               // Pans the background to x -0.17 over three seconds, while the on_pack button
               // becomes usable at once.
               iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -.17, "time", 3.0f, "easetype", iTween.EaseType.linear));
                GameObject.Find("on_pack").GetComponent<tk2dButton>().enabled = true;
            }
        }

        if (transform.name == "van")
        {
            if (col.gameObject.name == "pack-chesse") {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03 (2)", 1);
                // The pack and hand-1 (6) are deactivated; GameObject.Find skips inactive objects,
                // so neither can be found by name after this.
                col.gameObject.SetActive(false);
                 iTween.Stop(GameObject.Find("hand-1 (6)"));
                 GameObject.Find("hand-1 (6)").SetActive(false);

                yield return new WaitForSeconds(1);

                // The van drives to local x 8.17 over five seconds, and its tyer Animator is
                // enabled in the same frame.
                iTween.MoveTo(GameObject.Find("van"), iTween.Hash("x", 8.17, "time", 5.0f, "easetype", iTween.EaseType.linear,
              "islocal", true));

                GameObject.Find("tyer").GetComponent<Animator>().enabled = true;
                play_sound("van (1)", 1);
                GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
                play_sound("particle1 (1)", 1);
                action_particle("CompltPartical", 1);

            }
        }

    }

    /// <summary>
    /// Plays for 1, stops for 0, and ignores any other value.
    /// </summary>
    void action_particle(string ob, int i)
    {
        if (i == 1)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();

        if (i == 0)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
    }

    /// <summary>
    /// Any value other than 1 stops the named object's AudioSource.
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
