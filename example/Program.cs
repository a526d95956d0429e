// The start: plays the engine's part. It builds the scenes, loads the title and reads one command a
// line from standard input until the input ends or the game quits. The first argument, when given,
// names the PlayerPrefs file.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {

	static void Main(string[] args) {
		// With no argument Open gets null, as Play.Load does for a first run with empty
		// PlayerPrefs.
		PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
		Scenes.Register();
		Load(0);
		string line;
		// The quit check comes before ReadLine, so no further line is read once a frame has quit
		// the game; a null line means the input has ended.
		while (!Application.hasQuit && (line = System.Console.ReadLine()) != null)
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) System.Console.WriteLine("? can't read: " + line);
	}

	/// <summary>
	/// Returns false only when no case matches, and Main then reports the line. Each when-clause
	/// checks the word count and parses, so "load 7" for an unregistered scene falls through. A
	/// blank line has no words after RemoveEmptyEntries and is accepted.
	/// </summary>
	static bool Run(string[] w) {
		if (w.Length == 0) return true;
		switch (w[0]) {
			case "load" when w.Length == 2 && int.TryParse(w[1], out int scene) && Engine.scenes.ContainsKey(scene):
				Load(scene);
				return true;
			case "frames" when w.Length == 2 && int.TryParse(w[1], out int frames):
				// A zero or negative count steps nothing, and a frame that quits stops the loop
				// early.
				for (int i = 0; i < frames && !Application.hasQuit; i++) Engine.Step();
				return true;
			case "seed" when w.Length == 2 && int.TryParse(w[1], out int seed):
				UnityEngine.Random.seed = seed;
				return true;
			// Key names are matched ignoring case, so "press leftarrow" gives KeyCode.LeftArrow.
			// Press keeps the key down for exactly one frame, then lets it up without another
			// step.
			case "hold" or "release" or "press" when w.Length == 2 && Enum.TryParse(w[1], true, out KeyCode key):
				Input.SetKey(key, w[0] != "release");
				if (w[0] == "press") {
					Engine.Step();
					Input.SetKey(key, false);
				}
				return true;
			case "touch" when w.Length == 4 && Enum.TryParse(w[1], true, out TouchPhase phase) && Number(w[2], out float x) && Number(w[3], out float y):
				Input.SetTouch(phase, x, y);
				return true;
			case "lift" when w.Length == 1:
				Input.Lift();
				return true;
			case "tilt" when w.Length == 2 && Number(w[1], out float tilt):
				// Only the x axis is tilted; y and z stay 0.
				Input.acceleration = new Vector3(tilt, 0, 0);
				return true;
			case "platform" when w.Length == 2 && (w[1] == "android" || w[1] == "pc"):
				Application.platform = w[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
				return true;
			case "click" when w.Length == 3:
				// Returns true even when nothing matched, so the line counts as read and the miss
				// is printed instead.
				if (!Scenes.Click(w[1], w[2])) System.Console.WriteLine("nothing shown to click: " + w[1] + " " + w[2]);
				return true;
			case "show" when w.Length > 1:
				// Each name gets its own line; a name can't hold a space because the line was
				// split on spaces.
				foreach (string name in w.Skip(1)) System.Console.WriteLine(Show(name));
				return true;
		}
		return false;
	}

	// As the engine does, the scene's first frame runs before any input is taken.
	static void Load(int scene) {
		Application.LoadLevel(scene);
		Engine.Step();
	}

	/// <summary>
	/// The invariant culture reads "0.5" as a half on any machine, while "0,5" fails because
	/// thousands separators aren't allowed.
	/// </summary>
	static bool Number(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);

	// Active, position, local position, scale, and what a widget, text or renderer holds.
	static string Show(string name) {
		// With duplicate names only the first object is shown.
		GameObject go = Engine.objects.FirstOrDefault(o => o.name == name);
		if (go == null) return name + ": no such object";
		string line = name + ": active=" + go.activeInHierarchy + " position=" + go.transform.position + " local=" + go.transform.localPosition + " scale=" + go.transform.localScale;
		if (go.GetComponent<UILabel>()) line += " text=\"" + go.GetComponent<UILabel>().text + "\"";
		if (go.GetComponent<UIFilledSprite>()) line += " fill=" + go.GetComponent<UIFilledSprite>().fillAmount.ToString("F3", CultureInfo.InvariantCulture);
		if (go.guiText) line += " text=\"" + go.guiText.text + "\"";
		if (go.GetComponent<GUITexture>()) line += string.Format(CultureInfo.InvariantCulture, " inset=({0:F1}, {1:F1})", go.GetComponent<GUITexture>().pixelInset.x, go.GetComponent<GUITexture>().pixelInset.y);
		if (go.renderer) line += " renderer=" + (go.renderer.enabled ? "on" : "off") + " shader=" + go.renderer.material.shader.name;
		return line;
	}
}
