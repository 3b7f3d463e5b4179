using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen between scenes: callers set SceneNumber to a build index, then load this
/// scene, which loads that index as soon as it starts.
/// </summary>
public class LoadingScene : MonoBehaviour {

	public static int SceneNumber;

	void Start () {
		SceneManager.LoadScene (SceneNumber);
	}
}
