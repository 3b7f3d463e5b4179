// Stand-in for 2D Toolkit's sprite collection data (a commercial Unity package no registry
// serves): only named by tk2dRuntime.ISpriteCollectionForceBuild, so it is an empty component.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
