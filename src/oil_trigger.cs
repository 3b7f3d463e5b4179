/*
 * Handles trigger entries for two scene objects and chooses its behaviour by the name of the
 * object it is attached to. On "flowe_collider", each of flower1 to flower10 that enters loses its
 * Drag and collider and snaps to a fixed local position. After 0.3 s that flower is parented to
 * cleaning-net, and once ten have been counted the roller button is unlocked. On "bowl_collider",
 * the entering basket tips, pours seeds through a timed 36-step sequence and finally shows the
 * next button. OnTriggerEnter returns IEnumerator, so Unity runs each entry as its own coroutine,
 * and several can be waiting at once.
 */
using UnityEngine;
using System.Collections;

public class oil_trigger : MonoBehaviour
{
    /// <summary>
    /// Counted by the flower collider; reaching 10 relies on each of the ten flowers counting
    /// exactly once.
    /// </summary>
    int flower_counter = 0;

   

    IEnumerator OnTriggerEnter(Collider col)
    {
        // The flower and bowl colliders share this script. An object with any other name ignores
        // every entry.
        if (transform.name == "flowe_collider")
        {
            // The ten flower branches differ only in name and target position. Disabling the
            // flower's collider stops it from triggering again, and destroying its Drag stops it
            // from being dragged, so flower_counter grows by one per flower.
            if (col.gameObject.name == "flower1")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                box_collider_bool("flower1", false);
                // localPosition is set from a Vector2, so z becomes 0. The value is relative to
                // the flower's current parent, before the reparenting below.
                col.gameObject.transform.localPosition = new Vector2(5.93f, 1.26f);
                yield return new WaitForSeconds(.3f);
                // The 0.3 s delay lets the hit effect play at the snapped spot before the flower
                // moves under cleaning-net. Assigning transform.parent keeps the flower's world
                // position.
                change_parent("flower1", "cleaning-net");

            }
            if (col.gameObject.name == "flower2")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower2", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(6.65f, 1.35f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower2", "cleaning-net");

            }
            if (col.gameObject.name == "flower3")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower3", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(5.4f, 1.53f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower3", "cleaning-net");


            }
            if (col.gameObject.name == "flower4")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower4", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(6.16f, 2.42f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower4", "cleaning-net");


            }
            if (col.gameObject.name == "flower5")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower5", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(4.37f, 2.64f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower5", "cleaning-net");

            }
            if (col.gameObject.name == "flower6")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower6", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(3.21f, 1.67f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower6", "cleaning-net");

            }
            if (col.gameObject.name == "flower7")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower7", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(4.46f, 2.25f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower7", "cleaning-net");

            }
            if (col.gameObject.name == "flower8")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                flower_counter++;
                box_collider_bool("flower8", false);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(4.91f, 2.74f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower8", "cleaning-net");

            }
            if (col.gameObject.name == "flower9")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                 flower_counter++;
                Debug.Log("planting...");
                box_collider_bool("flower9", false);
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(3.43f, 3.36f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower9", "cleaning-net");


            }
            if (col.gameObject.name == "flower10")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("planting...");
                box_collider_bool("flower10", false);
                flower_counter++;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.localPosition = new Vector2(4.55f, 2.83f);
                yield return new WaitForSeconds(.3f);
                change_parent("flower10", "cleaning-net");

            }
            // The check runs in whichever coroutine resumes once the count is 10. For example, if
            // flower10 arrives tenth, it raises the count to 10 and, 0.3 s later, enables roller
            // and turns this collider off so no further entries arrive. An entering object that
            // matches no flower name reaches this check at once, without the wait.
            if (flower_counter == 10)
            {
                btn_bool("roller", true);
                box_collider_bool("flowe_collider", false);
            }

            Debug.Log(flower_counter + "");
        }
        else if (transform.name == "bowl_collider")
        {

            if (col.gameObject.name == "basket")
            {
                // The conveyor strips come from the oil_factory component on the object named
                // "GameObject". They move at speed 2 rather than for a fixed time, so how long
                // they move depends on the distance.
                iTween.MoveTo(GameObject.Find("GameObject").GetComponent<oil_factory>().below_lines, iTween.Hash("x", -45.94, "easeType", iTween.EaseType.linear, "speed", 2));
                iTween.MoveTo(GameObject.Find("GameObject").GetComponent<oil_factory>().above_lines, iTween.Hash("x", 2.7, "easeType", iTween.EaseType.linear, "speed", 2));
                // Turning this collider off straight away keeps the basket from starting the pour
                // a second time while this coroutine runs.
                box_collider_bool("bowl_collider", false);

                z_rotate("basket", -37.96f, 1f);
                Destroy(col.gameObject.GetComponent<Drag>());
                // The basket snaps over the bowl while its 1 s tilt to z -37.96 runs. Its Drag is
                // removed so it cannot be pulled away mid-pour.
                col.gameObject.transform.localPosition = new Vector2(-0.28f, 0.91f);
                yield return new WaitForSeconds(1f);
                play_sound("drop (1)", 1);
                play_sound("fan (1)", 1);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                GameObject.Find("air_particle").GetComponent<ParticleSystem>().Play();
                move_obj("seeds_bowl", -0.01f, -0.56f, 5f);
                yield return new WaitForSeconds(1);
                // Each of the 36 sprites, seed_move (0) to seed_move (35), is shown and sent to
                // local (14.64, -1.65) over 6 s. They are released one every 0.266 s, so the last
                // starts about 9.3 s in and the loop lasts about 9.6 s.
                for (int i = 0; i < 36; i++)
                {
                    sprite_renderer_bool("seed_move (" + i + ")", true);

                    move_obj("seed_move (" + i + ")", 14.64f, -1.65f, 6f);
                    yield return new WaitForSeconds(0.266f);

                    // After its 0.266 s wait, seeds 5, 10, 20 and 29 get a second 1 s move toward
                    // y -3.98, which sends them lower than the rest.
                    if (i == 5 || i == 10 || i == 20 || i == 29)
                    {
                        move_obj("seed_move (" + i + ")", 14.64f, -3.98f, 1f);

                    }
                    // At i == 30, about 8.2 s into the loop (31 waits of 0.266 s), the seed stream
                    // and drop sound stop while the last five seeds are still being released.
                    if (i == 30)
                    {
                        GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                        play_sound("drop (1)", 0);
                    }
                }
                // The basket tilts back to 0 and returns to its resting spot. Only after that do
                // the next button and the completion effect appear.
                z_rotate("basket", 0f, 1);
                col.gameObject.transform.localPosition = new Vector2(-2.34f, -1.69f);
                sprite_renderer_bool("next", true);
                btn_bool("next", true);
                play_sound("particle 1 (1)", 1);
                action_particle("CompltPartical", 1);
                
            }
        }
           
    }

    /// <summary>
    /// These helpers match those in oil_factory_2, except that scale_obj here passes no islocal.
    /// Each one fails if GameObject.Find returns null.
    /// </summary>
    void box_collider_bool(string ob, bool flag)
    {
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
