/*
 * Holds a single AudioSource reference assigned in the inspector and adds no behaviour.
 */
using UnityEngine;

public class ssound_script : MonoBehaviour
{

    public AudioSource particle;
}
