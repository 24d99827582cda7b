// Stand-in for the iTween library: each tween is a component on its target that eases a value over
// the frames, sends oncomplete at its end and then removes itself. A new tween of the same kind on
// an object replaces the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeOutQuad, easeInOutCubic, easeInOutExpo, easeInOutBack }

	string kind;
	Hashtable args;
	Func<Action<float>> begin;
	Action<float> step;
	float elapsed;
	bool stopped;

	/// <summary>
	/// Keys in any case.
	/// </summary>
	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	static float Number(Hashtable h, string key, float otherwise) { return h.Contains(key) ? Convert.ToSingle(h[key]) : otherwise; }

	static Vector3 Amount(Hashtable h, Vector3 otherwise)
	{
		return new Vector3(Number(h, "x", otherwise.x), Number(h, "y", otherwise.y), Number(h, "z", otherwise.z));
	}

	static void Launch(GameObject target, Hashtable h, string kind, Func<Action<float>> begin)
	{
		foreach (iTween old in target.comps.OfType<iTween>().Where(t => kind != null && t.kind == kind))
		{
			old.stopped = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = h;
		tween.begin = begin;
	}

	/// <summary>
	/// Follows the points from the start, a straight line between each two.
	/// </summary>
	static Vector3 Along(Vector3 from, Vector3[] path, float p)
	{
		float f = p * path.Length;
		int i = Math.Clamp((int)Math.Floor(f), 0, path.Length - 1);
		Vector3 a = i == 0 ? from : path[i - 1];
		return a + (path[i] - a) * (f - i);
	}

	public static void MoveTo(GameObject target, Hashtable h)
	{
		Transform t = target.transform;
		bool local = h["islocal"] is bool && (bool)h["islocal"];
		Launch(target, h, "move", () =>
		{
			Vector3 from = local ? t.localPosition : t.position;
			Vector3[] path = h["path"] as Vector3[] ?? new[] { Amount(h, from) };
			return p =>
			{
				if (local) t.localPosition = Along(from, path, p);
				else t.position = Along(from, path, p);
			};
		});
	}

	public static void MoveBy(GameObject target, Hashtable h)
	{
		Transform t = target.transform;
		Launch(target, h, "move", () =>
		{
			Vector3 from = t.position, by = Amount(h, Vector3.zero);
			return p => t.position = from + by * p;
		});
	}

	public static void RotateTo(GameObject target, Hashtable h)
	{
		Transform t = target.transform;
		Launch(target, h, "rotate", () =>
		{
			Vector3 from = t.eulerAngles, to = Amount(h, from);
			return p => t.eulerAngles = from + (to - from) * p;
		});
	}

	/// <summary>
	/// The amount is in whole turns.
	/// </summary>
	public static void RotateBy(GameObject target, Hashtable h)
	{
		Transform t = target.transform;
		Launch(target, h, "rotate", () =>
		{
			Vector3 from = t.eulerAngles, by = Amount(h, Vector3.zero) * 360;
			return p => t.eulerAngles = from + by * p;
		});
	}

	/// <summary>
	/// Overshoots by the amount and settles back to the start.
	/// </summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Launch(target, Hash("time", time), "punch", () =>
		{
			Vector3 from = t.localScale;
			return p => t.localScale = from + amount * ((float)Math.Sin(p * Math.PI * 3) * (1 - p));
		});
	}

	/// <summary>
	/// Jitters within the amount, dying down, and ends where it began.
	/// </summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Launch(target, Hash("time", time), "shake", () =>
		{
			Vector3 from = t.position;
			return p => t.position = from + new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), amount.z * Random.Range(-1f, 1f)) * (1 - p);
		});
	}

	/// <summary>
	/// Fades the alpha of the object's GUITexture to the given alpha.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable h)
	{
		GUITexture g = target.GetComponent<GUITexture>();
		Launch(target, h, "fade", () =>
		{
			float from = g.color.a, to = Number(h, "alpha", 0);
			return p => g.color.a = from + (to - from) * p;
		});
	}

	/// <summary>
	/// Jumps to the given alpha and fades back to the one it had.
	/// </summary>
	public static void FadeFrom(GameObject target, Hashtable h)
	{
		GUITexture g = target.GetComponent<GUITexture>();
		Launch(target, h, "fade", () =>
		{
			float from = Number(h, "alpha", 0), to = g.color.a;
			return p => g.color.a = from + (to - from) * p;
		});
	}

	/// <summary>
	/// Sends onupdate with the value each frame; it drives no property, so it replaces nothing.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable h)
	{
		Launch(target, h, null, () =>
		{
			float from = Number(h, "from", 0), to = Number(h, "to", 0);
			return p => target.SendMessage((string)h["onupdate"], from + (to - from) * p);
		});
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float delay = Number(args, "delay", 0), time = Number(args, "time", 1), legs = (elapsed - delay) / time;
		if (elapsed < delay) return;
		step = step ?? begin();
		if ("pingPong".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase))
		{
			step(Ease((int)legs % 2 == 0 ? legs % 1 : 1 - legs % 1));
			return;
		}
		step(Ease(Math.Min(legs, 1)));
		if (legs < 1) return;
		stopped = true;
		if (args.Contains("oncomplete")) ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}

	float Ease(float p)
	{
		object e = args["easetype"];
		EaseType type = e == null ? EaseType.linear : e as EaseType? ?? (EaseType)Enum.Parse(typeof(EaseType), (string)e, true);
		float q = 2 * p, s = 2.5949095f;
		switch (type)
		{
			case EaseType.easeInCubic: return p * p * p;
			case EaseType.easeOutQuad: return 1 - (1 - p) * (1 - p);
			case EaseType.easeInOutCubic: return p < .5f ? 4 * p * p * p : 1 - (float)Math.Pow(2 - q, 3) / 2;
			case EaseType.easeInOutExpo: return p <= 0 || p >= 1 ? p : p < .5f ? (float)Math.Pow(2, 10 * q - 10) / 2 : (2 - (float)Math.Pow(2, 10 - 10 * q)) / 2;
			case EaseType.easeInOutBack: return p < .5f ? q * q * ((s + 1) * q - s) / 2 : ((q - 2) * (q - 2) * ((s + 1) * (q - 2) + s) + 2) / 2;
		}
		return p;
	}
}
