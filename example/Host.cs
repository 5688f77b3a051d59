// The host's part, where Unity's player stands: it registers the scenes, loads "Menu" and plays an input file,
// printing the engine's events and, after each input line, what a player would see.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host {
	static int frame;

	public static void Start() {
		// Reset, then register, then queue Menu: LoadLevel only queues the load, and this Step
		// runs it at the end of the frame.
		Application.Reset();
		Scenes.Register();
		Application.LoadLevel("Menu");
		Application.Step();
		// The loading frame is not counted, so #1 is the first frame in which Menu's scripts run.
		frame = 0;
	}

	// "N [Axis=value ...] [Button ...]" holds those for N frames; "click TEXT" clicks a GUI text for one frame.
	public static void Play(string line) {
		// Held input lasts only for the frames of this line.
		Input.axes.Clear();
		Input.buttons.Clear();
		int frames = 1;
		if (line.StartsWith("click ")) {
			// Step clears the click after OnGUI, so it lasts one frame.
			GUI.click = line.Substring(6);
		} else {
			frames = int.Parse(line.Split(' ')[0]);
			// The leading count starts with a digit, so the pattern skips it. "Mouse X=1" gives
			// the axis "Mouse X".
			foreach (Match m in Regex.Matches(line, @"(Mouse [XY]|[A-Za-z]\w*)(=(\S+))?")) {
				if (m.Groups[3].Success) Input.axes[m.Groups[1].Value] = float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
				else Input.buttons.Add(m.Value);
			}
		}
		// A quit skips the rest of the line's frames.
		for (int i = 0; i < frames && !Application.quit; i++) {
			Application.Step();
			frame++;
		}
	}

	/// <summary>
	/// Scene names in order of their first object, for example "Level0+Level1".
	/// </summary>
	public static string LoadedScenes() { return string.Join("+", Application.objects.Select(o => o.scene).Distinct()); }

	public static string State() {
		string s = "#" + frame + " " + LoadedScenes();
		GameObject player = GameObject.Find("Player"), master = GameObject.Find("MasterObj"), model = GameObject.Find("PlayerModel");
		if (player != null) {
			Vector3 p = player.transform.position;
			PlayerScript ps = player.GetComponent<PlayerScript>();
			s += string.Format(CultureInfo.InvariantCulture, " pos=({0:0.0},{1:0.0},{2:0.0}) hand={3} back={4}", p.x, p.y, p.z, ps.ItemHand, ps.ItemBack);
		}
		if (master != null) s += " check=" + master.GetComponent<MasterScript>().checkpoint;
		s += " locked=" + Screen.lockCursor;
		if (model != null) s += " clip=" + model.animation.playing;
		s += " shown=" + string.Join(",", Application.objects.Where(o => o.renderer != null && o.renderer.enabled).Select(o => o.name));
		return s + " gui=" + string.Join("|", GUI.drawn);
	}

	static void Main(string[] args) {
		Start();
		Application.log = Console.WriteLine;
		foreach (string line in File.ReadLines(args[0]).Select(l => l.Trim())) {
			if (line == "" || line.StartsWith("#")) continue;
			Play(line);
			Console.WriteLine(State());
			if (Application.quit) break;
		}
	}
}
