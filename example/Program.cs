// The host's part, which Unity does on the phone: it loads Splash, then runs the frames from typed commands
// and shows what a player would see and hear.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GoogleMobileAds.Common;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Vector3, Color and Rect print through string.Format, so the invariant culture keeps
		// decimal points the same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Console.Write(Command(line));
		// Input ran out before the game quit: ask to quit and run one more frame, since the loop
		// no longer runs any.
		if (!Application.quit) {
			Application.Quit();
			Application.Frame();
		}
	}

	public static void Start()
	{
		Scenes.Register();
		// Clears a quit left from an earlier run, so calling Start again begins afresh from
		// Splash.
		Application.quit = false;
		Application.LoadLevel("Splash");
		Application.Frame();
	}

	// runs the command and at least one frame of 1/60 s; says what a look shows
	public static string Command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string c = w.Length > 0 ? w[0] : "";
		float f;
		// Words that are not numbers become NaN: touch rejects them, wait fails its n[0] >= 0
		// test, and load ignores n and reads its name from w.
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : float.NaN).ToArray();
		// Rejected commands, including look with arguments or an empty line, return before any
		// frame runs. For wait, the loop runs frames from 1 up to below n*60, and the frame after
		// the chain adds one: wait 0.5 gives 29 + 1 = 30 frames, and wait 0 gives 1.
		if (c == "space" && n.Length == 0) Input.keys.Add(KeyCode.Space);
		else if (c == "escape" && n.Length == 0) Input.keys.Add(KeyCode.Escape);
		else if (c == "touch" && n.Length > 0 && n.Length % 2 == 0 && !n.Any(float.IsNaN))
			for (int i = 0; i < n.Length; i += 2) Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(n[i], n[i + 1]) });
		else if (c == "wait" && n.Length == 1 && n[0] >= 0)
			for (int i = 1; i < n[0] * 60; i++) Application.Frame();
		else if (c == "load" && w.Length == 2 && Application.levels.ContainsKey(w[1])) Application.LoadLevel(w[1]);
		else if (c != "look" || n.Length > 0) return "unknown command: " + line + "\n";
		Application.Frame();
		return c == "look" ? Look() : "";
	}

	static string Look()
	{
		var s = new StringBuilder();
		s.AppendFormat("scene {0}, score {1}, best {2}\n", Application.loadedLevelName, GameController.score, PlayerPrefs.GetInt("BestScore"));
		foreach (GameObject o in Application.scene.Where(o => o.activeInHierarchy)) {
			Renderer r = o.GetComponent<Renderer>();
			TextMesh t = o.GetComponent<TextMesh>();
			Animator a = o.GetComponent<Animator>();
			// Only active objects with a renderer or text are listed; their sounds are listed
			// below either way.
			if (r == null && t == null) continue;
			s.AppendFormat("  {0} at {1}", o.name, o.transform.position);
			if (r is SpriteRenderer) s.Append(" sprite " + ((SpriteRenderer)r).sprite.name);
			else if (r != null) s.AppendFormat(" texture {0} offset {1:0.00}", r.material.mainTexture.name, r.material.mainTextureOffset.y);
			if (r != null) s.Append(" colour " + r.material.color);
			if (t != null) s.AppendFormat(" text \"{0}\"", t.text);
			if (a != null) s.Append(" animation " + a.state);
			s.AppendLine();
		}
		foreach (GUI.Control c in GUI.drawn) s.AppendFormat("  gui {0} \"{1}\" at {2}, alpha {3:0.00}\n", c.kind, c.text, c.rect, c.alpha);
		if (AdClient.banner != null)
			s.AppendFormat("  banner {0} {1}, interstitials shown {2}\n", AdClient.banner.adUnitId, AdClient.banner.visible ? "shown" : "hidden", AdClient.interstitialsShown);
		// Sounds are taken from every object, but heard is empty for a disabled, muted or inactive
		// source.
		foreach (AudioSource a in Application.scene.SelectMany(o => o.GetComponents<AudioSource>()))
			foreach (AudioClip clip in a.heard) s.AppendFormat("  sound {0} from {1}, pitch {2:0.00}, volume {3:0.00}\n", clip.name, a.gameObject.name, a.pitch, a.volume);
		if (Application.url != null) s.AppendLine("  browser " + Application.url);
		return s.ToString();
	}
}
