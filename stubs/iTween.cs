// iTween stand-in: the tweening library is not here. Written from the game's calls: each tween is a component
// on the object that it moves or fades; it eases linearly, then sends oncomplete to its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static GameObject fade;	// the camera fade: a full-screen texture and its alpha
	Hashtable args;
	Vector3 from, to, amount;
	float time, delay, elapsed;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static iTween Add(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.to = target.transform.position;
		return tween;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args).to.x = Convert.ToSingle(args["x"]);
	}

	// starts at x and goes back to its place
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Add(target, args);
		Vector3 p = target.transform.position;
		p.x = Convert.ToSingle(args["x"]);
		target.transform.position = p;
	}

	// ends where it began
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Add(target, args).amount = (Vector3)args["amount"];
	}

	public static void CameraFadeAdd(Texture2D texture)
	{
		fade = new GameObject("iTween Camera Fade");
		fade.AddComponent<Renderer>().material = new Material { mainTexture = texture, color = new Color(1, 1, 1, 0) };
	}

	// the fade at amount, back to what it was over time
	public static void CameraFadeFrom(float amount, float time)
	{
		iTween tween = Add(fade, Hash("time", time));
		tween.to = tween.value;
		tween.value = new Vector3(amount, 0);
	}

	public static void CameraFadeTo(Hashtable args)
	{
		Add(fade, args).to = new Vector3(Convert.ToSingle(args["amount"]), 0);
	}

	// the position, or the fade's alpha in x
	Vector3 value
	{
		get { return gameObject == fade ? new Vector3(renderer.material.color.a, 0) : transform.position; }
		set {
			if (gameObject == fade) renderer.material.color = new Color(1, 1, 1, value.x);
			else transform.position = value;
		}
	}

	void Update()
	{
		if ((elapsed += Time.deltaTime) < delay) return;
		if (!begun) {
			begun = true;
			from = value;
			if (amount.x != 0 || amount.y != 0) to = from;
		}
		float k = Math.Min(1, (elapsed - delay) / time);
		Vector3 shake = k < 1 ? new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y)) : Vector3.zero;
		value = from + (to - from) * k + shake;
		if (k < 1) return;
		enabled = false;
		if (args.Contains("oncomplete")) ((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
	}
}
