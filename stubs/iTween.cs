// Stands in for iTween, the tween library (a plug-in): the methods, Hash keys and easings the game calls.
// Each tween is an iTween component on its object; its Update advances it (on unscaled time with
// "ignoretimescale"), and at the end it sends "oncomplete" to "oncompletetarget" (else its own object).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutExpo, easeInSine, easeOutSine, easeInOutSine, easeInBack, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float time, delay, run, last;
	bool begun, back, real, local;
	EaseType ease;
	LoopType loop;
	Vector3 from, to;
	Color cFrom, cTo;
	Material mat;

	public static Hashtable Hash(params object[] a) {
		Hashtable h = new Hashtable();
		for (int i = 0; i < a.Length; i += 2)
			h[a[i]] = a[i + 1];
		return h;
	}

	public static void MoveTo(GameObject go, Hashtable h) { Launch(go, h, "move"); }
	public static void ScaleTo(GameObject go, Hashtable h) { Launch(go, h, "scale"); }
	public static void RotateBy(GameObject go, Hashtable h) { Launch(go, h, "rotate"); }
	public static void ColorTo(GameObject go, Hashtable h) { Launch(go, h, "color"); }
	public static void FadeTo(GameObject go, Hashtable h) { Launch(go, h, "fade"); }

	/// <summary>
	/// The scale jumps to the given one at once and tweens back to the object's own.
	/// </summary>
	public static void ScaleFrom(GameObject go, Vector3 scale, float time) {
		Vector3 own = go.transform.localScale;
		go.transform.localScale = scale;
		Launch(go, Hash("scale", own, "time", time), "scale");
	}

	public static void Stop(GameObject go) {
		foreach (iTween t in go.GetComponents<iTween>()) {
			t.enabled = false;
			Destroy(t);
		}
	}

	static void Launch(GameObject go, Hashtable h, string kind) {
		iTween t = go.AddComponent<iTween>();
		t.kind = kind;
		t.args = h;
		t.time = t.Get("time", 1f);
		t.delay = t.Get("delay", 0f);
		t.ease = t.Get("easetype", EaseType.easeOutExpo);
		t.loop = t.Get("looptype", LoopType.none);
		t.real = t.Get("ignoretimescale", false);
		t.local = t.Get("islocal", false);
		t.last = Time.realtimeSinceStartup;
	}

	T Get<T>(string key, T value) {
		return args.Contains(key) ? (T)args[key] : value;
	}

	/// <summary>
	/// Start values are read when the delay is over, as iTween does.
	/// </summary>
	void Begin() {
		begun = true;
		Transform tr = transform;
		if (kind == "color" || kind == "fade") {
			Renderer r = gameObject.renderer;
			if (r) mat = r.material;
			cFrom = mat ? mat.color : new Color(0, 0, 0, 0);
			cTo = cFrom;
			cTo.a = Get("amount", cFrom.a);
			cTo = Get("color", cTo);
		} else if (kind == "scale") {
			from = tr.localScale;
			to = Get("scale", from);
		} else if (kind == "rotate") {
			// Amounts are in full turns.
			from = tr.localEulerAngles;
			to = from + new Vector3(Get("x", 0f), Get("y", 0f), Get("z", 0f)) * 360f;
		} else {
			from = local ? tr.localPosition : tr.position;
			to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
		}
	}

	void Update() {
		float now = Time.realtimeSinceStartup;
		run += real ? now - last : Time.deltaTime;
		last = now;
		if (!begun) {
			if (run < delay) return;
			run -= delay;
			Begin();
		}
		float p = Mathf.Min(run / time, 1f);
		Apply(Ease(back ? 1f - p : p));
		if (p < 1f) return;
		run = 0f;
		if (loop == LoopType.pingPong) {
			back = !back;
		} else if (loop == LoopType.none) {
			enabled = false;
			Destroy(this);
		}
		if (args.Contains("oncomplete"))
			Get("oncompletetarget", gameObject).SendMessage((string)args["oncomplete"]);
	}

	void Apply(float e) {
		Vector3 v = from + (to - from) * e;
		if (mat) mat.color = Color.Lerp(cFrom, cTo, e);
		else if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate") transform.localEulerAngles = v;
		else if (kind == "move" && local) transform.localPosition = v;
		else if (kind == "move") transform.position = v;
	}

	float Ease(float p) {
		const float s = 1.70158f;
		switch (ease) {
		case EaseType.easeInSine: return 1f - Mathf.Cos(p * Mathf.PI / 2f);
		case EaseType.easeOutSine: return Mathf.Sin(p * Mathf.PI / 2f);
		case EaseType.easeInOutSine: return (1f - Mathf.Cos(p * Mathf.PI)) / 2f;
		case EaseType.easeInBack: return p * p * ((s + 1f) * p - s);
		case EaseType.easeOutBack: p -= 1f; return p * p * ((s + 1f) * p + s) + 1f;
		}
		// easeOutExpo, iTween's default
		return p < 1f ? 1f - (float)System.Math.Pow(2, -10 * p) : 1f;
	}
}
