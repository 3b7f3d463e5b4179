/*
 * Ends the hen drop. When the hen enters the object named down_trigger, effects play, the hand
 * hint is stopped and hidden, and the hen loses its Drag component. The hen then slides to (−0.47,
 * −4.12) over 5 seconds. After the same 5 seconds, LoadingScene is loaded with SceneNumber 8.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class egg_trigger : MonoBehaviour
{
    
        private IEnumerator OnTriggerEnter(Collider col)
        {
            // Only the object named down_trigger reacts, and only to an object named hen.
            if (transform.name == "down_trigger")
            {
                if (col.gameObject.name == "hen")
                {
                    action_particle("Hit_03", 1);
                    play_sound("Clik_1 (1)", 1);
                    play_sound("hen (1))",1);

                    iTween.Stop(GameObject.Find("hand-1"));
                    GameObject.Find("hand-1").GetComponent<SpriteRenderer>().enabled = false;

                    // Drag is destroyed before the MoveTo starts, so the tween alone moves the hen
                    // from here on.
                    Destroy(col.gameObject.GetComponent<Drag>());
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.47, "y",-4.12, "easeType", iTween.EaseType.linear, "time", 5f));
                    // The wait matches the 5 second tween, so the scene changes as the hen reaches
                    // its target.
                    yield return new WaitForSeconds(5);
					// SceneNumber is assigned before the load, so the value is already in place
					// when LoadingScene opens.
					LoadingScene.SceneNumber = 8;
					SceneManager.LoadScene("LoadingScene");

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

        void play_sound(string ob, int i)
        {

            if (i == 1)
                GameObject.Find(ob).GetComponent<AudioSource>().Play();
            else
                GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
}
