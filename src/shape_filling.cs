/*
 * Runs a two-step shape-filling scene selected by GameManager.Instance.shape (1 heart, 2 house, 3
 * couple) and GameManager.Instance.step. Awake switches on the shape object and the tk2dButton of
 * one handle for the current step. The handle_1 coroutine runs the first fill and reveals the next
 * button. The handle_2 coroutine runs the chocolate fill, slides the scene and enables the machine
 * (1) button; machine_2 then writes step 2 and shows next. next() chooses the loading-scene target
 * from shape and step, and every helper looks its object up by name with GameObject.Find at call
 * time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class shape_filling : MonoBehaviour {
    /// <summary>
    /// UI Image whose fillAmount is animated up and back down during the step-1 pour in handle_1.
    /// </summary>
    public GameObject filling_layer;
    /// <summary>
    /// UI Image animated the same way during the step-2 pour in handle_2, but only up to about
    /// three quarters full.
    /// </summary>
    public GameObject choco_layer;

    /// <summary>
    /// Step-1 shape roots. Awake activates only the one matching shape, and the named child sprites
    /// that handle_1 fades in must be active for GameObject.Find to reach them.
    /// </summary>
    public GameObject heart;
    public GameObject couple;
    public GameObject house;

    /// <summary>
    /// Step-2 counterparts of the shape roots, activated by Awake when step is 2 so that handle_2
    /// can find their chocolate sprites by name.
    /// </summary>
    public GameObject choco_heart;
    public GameObject choco_house;
    public GameObject choco_couple;

    /// <summary>
    /// Runs before Start and before any button can be pressed, so the correct handle is armed
    /// first. A shape outside 1–3 or a step outside 1–2 activates nothing and leaves both handles
    /// disabled.
    /// </summary>
    void Awake()
    {
        if (GameManager.Instance.shape == 1)
        {
            if (GameManager.Instance.step == 1)
            {
                // Only the heart shows a pointing-hand hint; the house and couple branches enable
                // the handle without one.
                sprite_renderer_bool("hand", true);
                heart.SetActive(true);
                btn_bool("handle_1", true);
            }

            if (GameManager.Instance.step == 2)
            {
                sprite_renderer_bool("hand (1)", true);
                choco_heart.SetActive(true);
                btn_bool("handle_2", true);
            }
        }

        if (GameManager.Instance.shape == 2)
        {
            if (GameManager.Instance.step == 1)
            {
                house.SetActive(true);
                btn_bool("handle_1", true);
            }

            if (GameManager.Instance.step == 2)
            {
                choco_house.SetActive(true);
                btn_bool("handle_2", true);
            }
        }

        if (GameManager.Instance.shape == 3)
        {
            if (GameManager.Instance.step == 1)
            {
                couple.SetActive(true);
                btn_bool("handle_1", true);
            }

            if (GameManager.Instance.step == 2)
            {
                choco_couple.SetActive(true);
                btn_bool("handle_2", true);
            }
        }
    }


    void Start()
    {
        // Requests the bottom-centre banner once for the scene.
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape loads the scene one build index below the current one. For example, from
            // build index 20 it loads index 19.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    /// <summary>
    /// Step-1 sequence, entered from outside this class. Every branch follows the same timeline:
    /// pour sound, fill bar rises, shape sprites fade in, fill bar drains, sound stops, handle
    /// returns and next is enabled. Only the heart adds a particle burst, a click and a hint hand.
    /// </summary>
    IEnumerator handle_1()
    {
        play_sound("rotate sound (1)", 1);
        sprite_renderer_bool("hand", false);
        // The handle's button is switched off before any yield, so a second press cannot start an
        // overlapping run of this coroutine.
        btn_bool("handle_1", false);
        // Tilts the handle to 90 degrees over 1 s. The pour begins at 0.5 s, so the two animations
        // overlap.
        z_rotate("handle_1", 90f, 1f);

        yield return new WaitForSeconds(0.5f);

        if (GameManager.Instance.shape == 1)
        {
            play_sound("liquid pour (1)", 1);

            // Raises fillAmount in 0.1 steps every 0.1 s, about one second in total. The i < 1
            // test means the last value written is below 1.
            for (float i = 0; i < 1; i += 0.1f)
            {
                filling_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.5f);

            // Fades the baked sprites in by raising alpha alongside the fill. Their RGB stays
            // white so the sprite art shows unchanged.
            for (float i = 0; i < 1; i += 0.1f)
            {
                GameObject.Find("heart_fill").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("heart_fill2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);

            // Drains the bar back down over about a second. The last value written is the last
            // step still above 0.
            for (float i = 1; i > 0; i -= 0.1f)
            {
                filling_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            play_sound("liquid pour (1)", 0);
            yield return new WaitForSeconds(0.5f);

            // Particle burst and click mark the end of the heart pour; the house and couple
            // branches omit them.
            action_particle("Hit_03", 1);
            play_sound("Clik_1 (1)", 1);

            z_rotate("handle_1", 0f, 1f);

            // Both the tk2dButton and the sprite of next are enabled; enabling the button alone
            // would leave it pressable but invisible.
            btn_bool("next", true);
            sprite_renderer_bool("next", true);
            sprite_renderer_bool("hand (3)", true);

            play_sound("particle 1 (1)", 1);
        }

        if (GameManager.Instance.shape == 2)
        {
            play_sound("liquid pour (1)", 1);

            for (float i = 0; i < 1; i += 0.1f)
            {
                filling_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.5f);

            for (float i = 0; i < 1; i += 0.1f)
            {
                // Four pieces of the house are faded together so the whole house appears at once.
                GameObject.Find("house_baked").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("house_baked (1)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("house_baked (2)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("house_baked (3)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.5f);

            for (float i = 1; i > 0; i -= 0.1f)
            {
                filling_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            play_sound("liquid pour (1)", 0);
            yield return new WaitForSeconds(0.5f);
            z_rotate("handle_1", 0f, 1f);

            btn_bool("next", true);
            sprite_renderer_bool("next", true);

            play_sound("particle 1 (1)", 1);
        }

        if (GameManager.Instance.shape == 3)
        {
            play_sound("liquid pour (1)", 1);

            for (float i = 0; i < 1; i += 0.1f)
            {
                filling_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.5f);

            for (float i = 0; i < 1; i += 0.1f)
            {
                GameObject.Find("couple_baked").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("down-shapee").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("girll").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);

            for (float i = 1; i > 0; i -= 0.1f)
            {
                filling_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            play_sound("liquid pour (1)", 0);
            yield return new WaitForSeconds(0.5f);
            z_rotate("handle_1", 0f, 1f);

            btn_bool("next", true);
            sprite_renderer_bool("next", true);

            play_sound("particle 1 (1)", 1);
        }
    }

    /// <summary>
    /// Step-2 chocolate sequence. It tilts handle_2, raises choco_layer in 0.15 steps up to about
    /// 0.75, fades in the chocolate sprites, drains the layer and returns the handle. It then
    /// slides bg and the shape sideways over 4 s and enables the machine (1) button, which leads on
    /// to machine_2.
    /// </summary>
    IEnumerator handle_2()
    {
        play_sound("rotate sound (1)", 1);
        sprite_renderer_bool("hand (1)", false);
        btn_bool("handle_2", false);
        // Same 90-degree tilt as in handle_1, applied to the step-2 handle.
        z_rotate("handle_2", 90f, 1f);

        yield return new WaitForSeconds(0.5f);

        if (GameManager.Instance.shape == 1)
        {
            play_sound("liquid pour (1)", 1);

            // Six steps of 0.15 (0, 0.15 … 0.75) at 0.1 s each, so the chocolate layer fills for
            // roughly 0.6 s and stops short of full.
            for (float i = 0; i <= 0.75f; i += 0.15f)
            {
                choco_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);

            // Unlike the step-1 fades, the <= test here lets alpha reach about 1.
            for (float i = 0; i <= 1; i += 0.1f)
            {
                GameObject.Find("cleft").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("cright").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.5f);

            // Counts back down from 0.75 in the same 0.15 steps, mirroring the rise.
            for (float i = 0.75f; i >= 0; i -= 0.15f)
            {
                choco_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            play_sound("liquid pour (1)", 0);
            yield return new WaitForSeconds(0.5f);

            z_rotate("handle_2", 0f, 1f);

            // Waits for the 1 s return rotation of the handle to finish before the conveyor move
            // starts.
            yield return new WaitForSeconds(1f);
            play_sound("conveyer-belt (1)", 1);

            // The bg tween lasts 4 s, and the shape reaches its own local position in 2 s. Both
            // use local coordinates because move_obj sets islocal.
            move_obj("bg", -4.68f,0f, 4f);
            move_obj("choco_heart", 5.74f, -1.753775f, 2f);

            // Matches the 4 s bg tween, so the machine button becomes pressable only after the
            // slide has finished.
            yield return new WaitForSeconds(4f);
            
            btn_bool("machine (1)", true);
            // The hand (2) hint is shown only for the heart.
            sprite_renderer_bool("hand (2)", true);
        }

        if (GameManager.Instance.shape == 2)
        {
            play_sound("liquid pour (1)", 1);

            for (float i = 0; i <= 0.75f; i += 0.15f)
            {
                choco_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);

            for (float i = 0; i <= 1; i += 0.1f)
            {
                GameObject.Find("ccenter-part").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("cleft-corner").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("cbase").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("cright-corner").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);

            for (float i = 0.75f; i >= 0; i -= 0.15f)
            {
                choco_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            play_sound("liquid pour (1)", 0);
            yield return new WaitForSeconds(0.5f);

            z_rotate("handle_2", 0f, 1f);

            yield return new WaitForSeconds(1f);

            move_obj("bg", -4.68f, 0f, 4f);
            move_obj("house_baked (1))", 5.58f,-1.08f, 2f);

            yield return new WaitForSeconds(4f);
            btn_bool("machine (1)", true);
        }

        if (GameManager.Instance.shape == 3)
        {
            play_sound("liquid pour (1)", 1);

            for (float i = 0; i <= 0.75f; i += 0.15f)
            {
                choco_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            // In this branch the chocolate sprites fade in during the same 0.15-step loop, so
            // their alpha stops near 0.75 rather than 1.
            for (float i = 0; i <= 0.75f; i += 0.15f)
            {
                GameObject.Find("cboy").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("ccenter-part").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                GameObject.Find("cgirl").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);
            yield return new WaitForSeconds(0.5f);

            for (float i = 0.75f; i >= 0; i -= 0.15f)
            {
                choco_layer.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.1f);
            }

            play_sound("liquid pour (1)", 0);
            yield return new WaitForSeconds(0.5f);

            z_rotate("handle_2", 0f, 1f);

            // Burst and click play right after the handle starts returning; they are not delayed
            // until the return finishes.
            action_particle("Hit_03 (1)", 1);
            play_sound("Clik_1 (1)", 1);
            yield return new WaitForSeconds(1f);

            play_sound("conveyer-belt (1)", 1);
            move_obj("bg", -4.68f, 0f, 4f);
            move_obj("couple_baked (1)", 5.46f, -0.32f, 2f);
            yield return new WaitForSeconds(4f);
            btn_bool("machine (1)", true);
        }
    }


    /// <summary>
    /// Press sequence for the machine (1) button. It moves the machine over the shape in 2 s; after
    /// 1 s it sets the top pieces to half alpha and, after another 1 s, to full alpha, with a burst
    /// and click each time. Shape 3 sets full alpha at once. The common tail then writes step 2 and
    /// shows next.
    /// </summary>
    IEnumerator machine_2()
    {
        play_sound("rotate sound (1)", 1);
        // The button is disabled first so that repeated presses cannot stack machine tweens.
        btn_bool("machine (1)", false);

        if (GameManager.Instance.shape == 1)
        {
            // Target x differs per shape (7.85, 7.38, 6.89) so the machine lines up over each
            // shape's position.
            move_obj("machine (1)", 7.85f, 1.29f, 2f);

            yield return new WaitForSeconds(1f);
            // Half alpha stands for the first pass; the second pass at full alpha 1 s later
            // completes the topping.
            GameObject.Find("tleft").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("tright").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            action_particle("Hit_03 (3))", 1);
            play_sound("Clik_1 (1)", 1);

            yield return new WaitForSeconds(1f);
            GameObject.Find("tleft").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("tright").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);

            action_particle("Hit_03 (3))", 1);
            play_sound("Clik_1 (1)", 1);
        }

        if (GameManager.Instance.shape == 2)
        {
            move_obj("machine (1)", 7.38f, 1.29f, 2f);

            yield return new WaitForSeconds(1f);
            GameObject.Find("tbasee").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("tcenterr").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("tleft-cornerr").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("tright-cornerr").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            action_particle("Hit_03 (3))", 1);
            play_sound("Clik_1 (1)", 1);

            yield return new WaitForSeconds(1f);
            GameObject.Find("tleft-cornerr").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("tright-cornerr").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("tbasee").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("tcenterr").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);


            action_particle("Hit_03 (3))", 1);
            play_sound("Clik_1 (1)", 1);
        }

        if (GameManager.Instance.shape == 3)
        {
            move_obj("machine (1)", 6.89f, 1.37f, 2f);

            yield return new WaitForSeconds(1f);
            GameObject.Find("tboy").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("tgirl").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("tpart1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);

            action_particle("Hit_03 (3))", 1);
            play_sound("Clik_1 (1)", 1);
        }


        // Shared finale for every shape, run after whichever shape branch applied.
        action_particle("Hit_03 (2)", 1);
        play_sound("Clik_1 (1)", 1);


        // A 0.2 s tween puts next in place well before the 2 s wait ends.
        move_obj("next", 8.5f, 2.06f, 0.2f);

        yield return new WaitForSeconds(2f);

        // Writing step 2 here is what makes next() choose scene 21 after the machine stage.
        GameManager.Instance.step = 2;

        sprite_renderer_bool("next", true);
        btn_bool("next", true);

        action_particle("CompltPartical", 1);
        play_sound("particle 1 (1)", 1);
    }

    /// <summary>
    /// Chooses the target scene. Step 1 gives 19 and step 2 gives 21 for each of the three shapes.
    /// Any other shape or step loads nothing, but the next button stays disabled.
    /// </summary>
    void next()
    {
        // Disabled first so that a double press cannot queue two scene loads.
        btn_bool("next", false);

        Debug.Log("step "+GameManager.Instance.step);

        if (GameManager.Instance.shape == 1)
        {
            if (GameManager.Instance.step == 1)
            {
                // SceneNumber is a static field, so the value set before the load carries over
                // into the LoadingScene scene.
                LoadingScene.SceneNumber = 19;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
            }
            else if (GameManager.Instance.step == 2)
            {
                LoadingScene.SceneNumber = 21;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
            }
        }

        if (GameManager.Instance.shape == 2)
        {
            if (GameManager.Instance.step == 1)
            {
                LoadingScene.SceneNumber = 19;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
            }
            else if (GameManager.Instance.step == 2)
            {
                LoadingScene.SceneNumber = 21;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
            }
        }

        if (GameManager.Instance.shape == 3)
        {
            if (GameManager.Instance.step == 1)
            {
                LoadingScene.SceneNumber = 19;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
            }
            else if (GameManager.Instance.step == 2)
            {
                LoadingScene.SceneNumber = 21;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
            }
        }
    }

    /// <summary>
    /// Toggles the BoxCollider on the named object. GameObject.Find sees only active objects, so a
    /// missing or inactive name causes a NullReferenceException here, as in every helper below.
    /// </summary>
    void box_collider_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;
    }

    /// <summary>
    /// Enables or disables the tk2dButton on the named object, which controls whether that button
    /// responds.
    /// </summary>
    void btn_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<tk2dButton>().enabled = flag;
    }

    /// <summary>
    /// Linear tween of local x and y over time seconds. The z coordinate is left as it is.
    /// </summary>
    void move_obj(string ob, float x, float y, float time)
    {
        iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y, "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }

    /// <summary>
    /// Tweens only the y scale, linearly, over time seconds.
    /// </summary>
    void scale_obj(string ob, float y, float time)
    {
        iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time));
    }

    /// <summary>
    /// Reparents the first named object under the second. Both objects must be active to be found.
    /// </summary>
    void change_parent(string ob, string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }

    /// <summary>
    /// Tweens the rotation angle about z to rotate_z degrees. With no islocal key, the angle is in
    /// world space, so 0 returns the object to its world-upright pose.
    /// </summary>
    void z_rotate(string ob, float rotate_z, float time)
    {
        iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
    }

    /// <summary>
    /// Shows or hides the sprite without deactivating the object, so it can still be found by name
    /// later.
    /// </summary>
    void sprite_renderer_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
    }

    /// <summary>
    /// 1 plays the named particle system and 0 stops it; any other value does nothing.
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
    /// 1 plays the named AudioSource, and any other value stops it. This differs from
    /// action_particle, which ignores values other than 0 and 1.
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
