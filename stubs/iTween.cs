// Small working replacement for iTween (a tweening library no registry serves): MoveTo, RotateTo,
// ScaleTo, RotateBy and ShakeRotation really tween over game time, linearly whatever the ease type.
// Each tween is a component on the tweened object, driven by the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	public enum LoopType
	{
		pingPong
	}

	string kind;
	Hashtable args;
	bool begun, stopped, forward = true;
	Vector3 from, to;
	float duration, elapsed;
	int shakes;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static void RotateBy (GameObject target, Hashtable args)
	{
		Launch (target, "rotateby", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void ShakeRotation (GameObject target, Hashtable args)
	{
		Launch (target, "shake", args);
	}

	// Ends every tween on the object where it stands.
	public static void Stop (GameObject target)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween tween)
				tween.End ();
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween old && Kind (old.kind) == Kind (kind))
				old.End ();
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	static string Kind (string kind)
	{
		return kind == "rotateby" ? "rotate" : kind;
	}

	void End ()
	{
		stopped = true;
		Destroy (this);
	}

	void Update ()
	{
		if (stopped)
			return;
		if (!begun)
			Begin ();
		elapsed += Time.deltaTime;
		bool finished = elapsed >= duration - 1e-4f;
		float p = finished ? 1 : elapsed / duration;
		if (kind == "shake")
			Apply (finished ? from : from + to * ((1 - p) * (++shakes % 2 == 0 ? 1 : -1)));
		else
			Apply (forward ? Lerp (from, to, p) : Lerp (to, from, p));
		if (!finished)
			return;
		string loop = args.ContainsKey ("looptype") ? args["looptype"].ToString ().ToLowerInvariant () : "none";
		elapsed = 0;
		if (loop == "pingpong")
			forward = !forward;
		else if (loop != "loop")
			End ();
	}

	void Begin ()
	{
		begun = true;
		from = Current ();
		if (kind == "shake" || kind == "rotateby") {
			Vector3 amount = new Vector3 (Number ("x", 0), Number ("y", 0), Number ("z", 0));
			to = kind == "shake" ? amount : from + amount * 360;
		} else {
			to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		}
		Vector3 d = kind == "shake" ? to : to - from;
		float distance = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		// Keys such as delay or oncomplete have no effect in this stub, unlike iTween, which waits
		// before starting and calls back on completion.
		duration = args.ContainsKey ("speed") ? distance / Number ("speed", 1) : Number ("time", 1);
	}

	float Number (string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : fallback;
	}

	bool Local => args.ContainsKey ("islocal") && Convert.ToBoolean (args["islocal"]);

	Vector3 Current ()
	{
		if (kind == "move")
			return Local ? transform.localPosition : transform.position;
		return kind == "scale" ? transform.localScale : transform.eulerAngles;
	}

	void Apply (Vector3 value)
	{
		if (kind == "move" && Local)
			transform.localPosition = value;
		else if (kind == "move")
			transform.position = value;
		else if (kind == "scale")
			transform.localScale = value;
		else
			transform.eulerAngles = value;
	}

	static Vector3 Lerp (Vector3 a, Vector3 b, float t)
	{
		return a + (b - a) * t;
	}
}
