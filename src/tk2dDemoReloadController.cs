/*
 * Reload restarts the scene by loading the current level index again.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour
{
	void Reload()
	{
		Application.LoadLevel(Application.loadedLevel);
	}	
}
