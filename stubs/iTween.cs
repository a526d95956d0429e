// Stand-in for iTween: MoveTo, ScaleTo and RotateTo take the value linearly to the target over the
// given time (1 s when not given), frame by frame. An axis not given keeps its value.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	bool isLocal;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Begin(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Begin(target, "scale", args);
	public static void RotateTo(GameObject target, Hashtable args) => Begin(target, "rotate", args);

	// A new tween of the same kind on an object takes the place of the old one.
	static void Begin(GameObject target, string kind, Hashtable args) {
		iTween tween = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind) ?? target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = args["islocal"] is bool local && local;
		tween.from = tween.value;
		tween.to = new Vector3(Get(args, "x", tween.from.x), Get(args, "y", tween.from.y), Get(args, "z", tween.from.z));
		tween.time = Get(args, "time", 1);
		tween.elapsed = 0;
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	Vector3 value {
		get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.rotation.eulerAngles : isLocal ? transform.localPosition : transform.position;
		set {
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
		value = from + (to - from) * t;
		if (t >= 1) gameObject.components.Remove(this);
	}
}
