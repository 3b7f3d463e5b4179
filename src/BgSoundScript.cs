/*
 * Keeps this game object and its components alive across scene loads; Update is empty.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	void Update () {

	}
}
