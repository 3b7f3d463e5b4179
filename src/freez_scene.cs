/*
 * Prepares the freezer scene from GameManager.Instance.shape. Awake activates the heart, house or
 * couple object for shape 1, 2 or 3 and sets step to 2. Start slides the title in, plays the intro
 * sound and slides the title out. on_ hides the hint, disables the On button, and shows next with
 * the completion effects. next disables its button and loads shape_filling. The small helpers wrap
 * name lookups with GameObject.Find.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class freez_scene : MonoBehaviour
{
    public GameObject heart=null;
    public GameObject couple=null;
    public GameObject house=null;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(Application.loadedLevel - 1);
    }
    IEnumerator Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BOTTOM_CENTER);
		iTween.MoveTo(GameObject.Find("freezerr"), iTween.Hash("y", 2.55f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.5f);	
		        play_sound("its time to cool down cake in to freezer (1)",1);
            
            yield return new WaitForSeconds(2f);
		iTween.MoveTo(GameObject.Find("freezerr"), iTween.Hash("y", 5.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
    }
    void Awake()
    {
        // For example, shape 2 activates house and sets step to 2. A value outside 1 to 3
        // activates nothing and leaves step unchanged.
        if (GameManager.Instance.shape == 1)
        {
            heart.SetActive(true);
            GameManager.Instance.step = 2;
            Debug.Log("step in freez " + GameManager.Instance.step);
        }
        if (GameManager.Instance.shape == 2)
        {
            house.SetActive(true);
            GameManager.Instance.step = 2;
            Debug.Log("step in freez " + GameManager.Instance.step);
        }
        if (GameManager.Instance.shape == 3)
        {
            couple.SetActive(true);
            GameManager.Instance.step = 2;
            Debug.Log("step in freez " + GameManager.Instance.step);
        }
    }
    void on_()
    {
        action_particle("Hit_03", 1);
        play_sound("Clik_1 (1)", 1);
        sprite_renderer_bool("hand-1", false);
        // The name is matched exactly, so the button must be called On with a capital O.
        btn_bool("On", false);
        btn_bool("next", true);
        sprite_renderer_bool("next", true);
        action_particle("CompltPartical", 1); 
        play_sound("particle 1 (1)", 1); 
    }
    void next()
    {
        // The button is disabled before the load, so a repeated tap does nothing.
        btn_bool("next", false);
		Application.LoadLevel("shape_filling");
		
    }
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
    /// <summary>
    /// Assigning transform.parent keeps the object's world position and changes its local values.
    /// </summary>
    void change_parent(string ob, string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }
    /// <summary>
    /// The rotation is absolute: z is the final angle, reached over the given time.
    /// </summary>
    void z_rotate(string ob, float rotate_z, float time)
    {
        iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
    }

    void sprite_renderer_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;
    }

    /// <summary>
    /// With i equal to 1 it plays, with 0 it stops, and with any other value it does nothing.
    /// </summary>
    void action_particle(string ob, int i)
    {
        if (i == 1)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        if (i == 0)
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
    }

    /// <summary>
    /// Any value other than 1 stops the sound.
    /// </summary>
    void play_sound(string ob, int i)
    {
        if (i == 1)
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        else
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();

    }

}
