/*
 * Stand-in for the iTween tweening plug-in, written from the game's calls. Each call adds an
 * iTween component to its target that, after its delay, moves, scales, tints or fades the target
 * over its time and then sends its oncomplete message. Disabling the component stops it; it stays
 * on the target when done.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInElastic,
		easeOutElastic
	}

	Hashtable args;
	string kind;
	float elapsed, wait;
	bool begun, done;
	Vector3 from, to;
	Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "MoveBy", args); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "MoveFrom", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "ScaleBy", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "ScaleFrom", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "FadeTo", args); }
	public static void ColorTo(GameObject target, Color color, float time) { Launch(target, "ColorTo", Hash("color", color, "time", time)); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.wait = tween.Number("delay", 0f);
		if (kind.EndsWith("From"))
		{
			tween.Begin();
			tween.Apply(0f);
		}
	}

	float Number(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Current
	{
		get { return kind.StartsWith("Scale") ? transform.localScale : Local ? transform.localPosition : transform.position; }
		set
		{
			if (kind.StartsWith("Scale"))
				transform.localScale = value;
			else if (Local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	Color Tint
	{
		get
		{
			if (GetComponent<Graphic>() != null)
				return GetComponent<Graphic>().color;
			if (GetComponent<TextMesh>() != null)
				return GetComponent<TextMesh>().color;
			return GetComponent<SpriteRenderer>() != null ? GetComponent<SpriteRenderer>().color : Color.white;
		}
		set
		{
			if (GetComponent<Graphic>() != null)
				GetComponent<Graphic>().color = value;
			if (GetComponent<TextMesh>() != null)
				GetComponent<TextMesh>().color = value;
			if (GetComponent<SpriteRenderer>() != null)
				GetComponent<SpriteRenderer>().color = value;
		}
	}

	void Begin()
	{
		begun = true;
		Vector3 now = Current, given = new Vector3(Number("x", now.x), Number("y", now.y), Number("z", now.z));
		from = now;
		to = given;
		if (kind == "MoveBy")
			to = now + new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
		else if (kind == "ScaleBy")
			to = Vector3.Scale(now, new Vector3(Number("x", 1), Number("y", 1), Number("z", 1)));
		else if (kind.EndsWith("From"))
		{
			from = given;
			to = now;
		}
		fromColor = toColor = Tint;
		if (args.ContainsKey("color"))
			toColor = (Color)args["color"];
		toColor.a = Number("alpha", toColor.a);
	}

	void Apply(float t)
	{
		if (kind == "ColorTo" || kind == "FadeTo")
			Tint = Color.Lerp(fromColor, toColor, t);
		else
			Current = Vector3.LerpUnclamped(from, to, t);
	}

	static float Ease(EaseType ease, float t)
	{
		const float c = 2 * Mathf.PI / 3;
		if (t <= 0 || t >= 1 || ease == EaseType.linear)
			return t;
		if (ease == EaseType.easeOutElastic)
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * c) + 1);
		return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * c));
	}

	void Update()
	{
		if (done)
			return;
		if (wait > 0)
		{
			wait -= Time.deltaTime;
			return;
		}
		if (!begun)
			Begin();
		// A speed key is not read here, though iTween accepts one in place of time.
		float time = Number("time", 1f);
		elapsed += Time.deltaTime;
		// With no easeType this stub eases linearly, whereas iTween defaults to easeOutExpo. The
		// cast also needs an enum value, while iTween also takes the ease's name as a string, and
		// only the three EaseType values here exist.
		Apply(Ease(args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear, Mathf.Clamp01(time > 0 ? elapsed / time : 1f)));
		if (elapsed >= time)
		{
			done = true;
			if (args.ContainsKey("oncomplete"))
				(args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject).SendMessage((string)args["oncomplete"]);
		}
	}
}
