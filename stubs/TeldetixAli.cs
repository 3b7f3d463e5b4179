// Stand-in for the ad wrapper (an ad service is not rebuilt here): shows no ad and only logs the
// call. The scripts once called it under a second name too; all callers now use this one.
using UnityEngine;

public class TeldetixAli
{
	public enum TeldetixAdPostion
	{
		TOP_CENTER,
		BOTTOM_CENTER,
		BOTTOM_LEFT,
		BOTTOM_RIGHT
	}

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		Debug.Log ("ShowAddBanner " + position);
	}

	public static void HideAddBanner ()
	{
		Debug.Log ("HideAddBanner");
	}

	public static void ShowInterstitial ()
	{
		Debug.Log ("ShowInterstitial");
	}
}
