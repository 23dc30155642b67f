// Stand-in for the iTween tweening library: each tween is a component on the tweened object, run by the frame loop (every easeType runs as linear).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each static call adds an iTween component that holds its argument table. The first Update
/// captures the start scale, offset and duration, and later frames apply the progress to position,
/// scale or alpha. A finished non-looping tween destroys itself and sends oncomplete. Unlike
/// iTween, "delay" is ignored and oncompleteparams is never passed.
/// </summary>
public class iTween : MonoBehaviour
{
	public Hashtable args;
	public string kind;
	List<Action<float>> fades;
	Vector3 delta, scale;
	float time, elapsed, last;

	public static Hashtable Hash(params object[] a)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < a.Length; i += 2) h[((string)a[i]).ToLower()] = a[i + 1];
		return h;
	}
	public static void MoveTo(GameObject target, Hashtable h) { Launch(target, h, "moveto"); }
	public static void MoveBy(GameObject target, Hashtable h) { Launch(target, h, "move"); }
	public static void MoveAdd(GameObject target, Hashtable h) { Launch(target, h, "move"); }
	public static void ScaleAdd(GameObject target, Hashtable h) { Launch(target, h, "scale"); }
	public static void ShakeScale(GameObject target, Hashtable h) { Launch(target, h, "shake"); }
	public static void FadeTo(GameObject target, Hashtable h) { Launch(target, h, "fade"); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween t in target.GetComponents<iTween>()) if (name == t.args["name"] as string) t.Stop();
	}

	static void Launch(GameObject target, Hashtable h, string kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = h; t.kind = kind;
	}

	float F(string key, float d) { return args.Contains(key) ? Convert.ToSingle(args[key]) : d; }

	static float R() { return UnityEngine.Random.Range(-1f, 1f); }

	void Stop() { enabled = false; Destroy(this); }

	void Fade(Func<Color> get, Action<Color> set)
	{
		float a0 = get().a, a1 = F("alpha", 0);
		fades.Add(p => { Color c = get(); c.a = a0 + (a1 - a0) * p; set(c); });
	}

	void Begin()
	{
		fades = new List<Action<float>>();
		scale = transform.localScale;
		object p = args["position"];
		Vector3 v = kind != "moveto" ? Vector3.zero : p is Transform ? ((Transform)p).position : p != null ? (Vector3)p : transform.position;
		if (args.Contains("amount")) v = (Vector3)args["amount"];
		v = new Vector3(F("x", v.x), F("y", v.y), F("z", v.z));
		delta = kind == "moveto" ? v - transform.position : v;
		time = args.Contains("speed") ? delta.magnitude / F("speed", 1) : F("time", 1);
		if (kind != "fade") return;
		foreach (GUITexture g in GetComponentsInChildren<GUITexture>()) Fade(() => g.color, c => g.color = c);
		foreach (GUIText g in GetComponentsInChildren<GUIText>()) Fade(() => g.color, c => g.color = c);
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
			foreach (Material m in r.materials) Fade(() => m.color, c => m.color = c);
	}

	void Update()
	{
		if (fades == null) Begin();
		elapsed += Time.deltaTime;
		float n = time > 0 ? elapsed / time : 1, p;
		string loop = (args["looptype"] ?? "").ToString();
		if (loop == "loop") p = n % 1;
		else if (loop == "pingPong") { p = n % 2; if (p > 1) p = 2 - p; }
		else p = Mathf.Min(n, 1);
		float step = p - last;
		last = p;
		if (kind == "fade") foreach (Action<float> f in fades) f(p);
		else if (kind == "shake") transform.localScale = p < 1 ? scale + Vector3.Scale(delta, new Vector3(R(), R(), R())) * (1 - p) : scale;
		else if (kind == "scale") transform.localScale += delta * step;
		else transform.position += delta * step;
		if (loop != "" || p < 1) return;
		Stop();
		string m = args["oncomplete"] as string;
		GameObject to = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		if (!string.IsNullOrEmpty(m)) to.SendMessage(m, null, SendMessageOptions.DontRequireReceiver);
	}
}
