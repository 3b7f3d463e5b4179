/*
 * Runs a four-step placing sequence on the object named downTrigger. When right1, right2, right3
 * or right4 enters it, the piece plays a click sound and a hit particle, glides to its own fixed
 * local spot and loses its Drag component. It also switches on the BoxCollider of the next piece,
 * so the pieces can only register in order. After right4 lands, the next button is shown, the
 * completion particle and sound play, and the hand-1 hint is stopped and hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class down_trigger : MonoBehaviour
{

    /// <summary>
    /// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so each WaitForSeconds
    /// pauses only this call. The name check means a copy of the script on any other object ignores
    /// every trigger.
    /// </summary>
    private IEnumerator OnTriggerEnter(Collider col)
    {
        if (transform.name == "downTrigger")
        {
            if (col.gameObject.name == "right1")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                Debug.Log("colliding ...");
                // With islocal true the target is relative to the piece's parent, and no time is
                // passed, so iTween's default duration applies.
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 2.075767, "y", -0.9376233, "easetype", iTween.EaseType.linear, "islocal", true));
                // right1 loses Drag at once, while right2 to right4 keep it for the 0.5 second
                // wait before theirs is destroyed.
                Destroy(col.gameObject.GetComponent<Drag>());
                // Turning on right2's collider here is what lets right2 fire this handler next,
                // and the same hand-off continues through right3 and right4.
                GameObject.Find("right2").GetComponent<BoxCollider>().enabled = true;
            }
            if (col.gameObject.name == "right2")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 1.931, "y", -1.137, "easetype", iTween.EaseType.linear, "islocal", true));
                GameObject.Find("right3").GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                Destroy(col.gameObject.GetComponent<Drag>());
            }
            if (col.gameObject.name == "right3")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 1.66, "y", -1.302, "easetype", iTween.EaseType.linear, "islocal", true));
                GameObject.Find("right4").GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                Destroy(col.gameObject.GetComponent<Drag>());
            }
            if (col.gameObject.name == "right4")
            {
                play_sound("Clik_1 (1)", 1);
                action_particle("Hit_03", 1);
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 1.441, "y", -1.216, "easetype", iTween.EaseType.linear, "islocal", true));
                // The next button appears about 1 second after right4 enters, from the two 0.5
                // second waits.
                yield return new WaitForSeconds(0.5f);
                Destroy(col.gameObject.GetComponent<Drag>());
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
                action_particle("CompltPartical", 1);
                play_sound("particle 1 (1)", 1);
                // The hint is stopped before it is hidden, so the looping tween does not keep
                // running on an invisible sprite.
                iTween.Stop(GameObject.Find("hand-1"));
                GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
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
    /// Unlike action_particle, any value other than 1 stops the sound.
    /// </summary>
    void play_sound(string ob, int i)
    {
        if (i == 1)
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        else
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();
    }

}
