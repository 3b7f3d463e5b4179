// Stand-in for 2D Toolkit's tk2dButton (a commercial Unity package no registry serves): on a
// click it sends messageName to targetObject, only while the button is enabled.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseUp ()
	{
		if (enabled && targetObject != null)
			targetObject.SendMessage (messageName);
	}
}
