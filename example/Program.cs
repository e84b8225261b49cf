using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: loads the menu, then runs each line of standard input as frames and prints
/// the state and what GUI drew, until the input ends or the game quits.
/// </summary>
public static class Program {
	public static void Main() {
		Scenes.Register();
		Host.Load("menu");
		Console.WriteLine(Step(""));
		string line;
		while (!Host.quitting && (line = Console.ReadLine()) != null) {
			Console.WriteLine(Step(line));
		}
	}

	/// <summary>Words are the keys held, touch:X,Y a finger (screen pixels), click:X,Y a click
	/// (GUI pixels, first frame only), *N runs the line N times.</summary>
	public static string Step(string line) {
		var keys = new List<string>();
		var touches = new List<Vector2>();
		Vector2? click = null;
		int times = 1;
		foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			if (word.StartsWith("touch:")) touches.Add(Point(word));
			else if (word.StartsWith("click:")) click = Point(word);
			else if (word.StartsWith("*")) times = int.Parse(word.Substring(1));
			else keys.Add(word);
		}
		for (int i = 0; i < times && !Host.quitting; i++) {
			Host.Frame(keys, touches, click);
			click = null;
		}
		return State();
	}

	static Vector2 Point(string word) {
		var xy = word.Substring(word.IndexOf(':') + 1).Split(',');
		return new Vector2(float.Parse(xy[0], Invariant), float.Parse(xy[1], Invariant));
	}

	static string State() {
		if (Host.quitting) return "quit";
		var state = Application.loadedLevelName;
		var p1 = GameObject.Find("p1");
		if (p1 != null) {
			state += Player(p1, PlayerOneController.hpNow, PlayerOneController.CurAmmoAut, PlayerOneController.CurAmmoDeag, p1.GetComponent<PlayerOneController>());
			var p2 = GameObject.Find("p2");
			state += Player(p2, move1.hpNow, move1.CurAmmoAut, move1.CurAmmoDeag, p2.GetComponent<move1>());
			var view = GameObject.Find("Main Camera").transform.position;
			var shown = Host.scene.Where(o => o.camera != null && o.camera.enabled).Select(o => o.name);
			state += $" | camera ({N(view.x)}, {N(view.y)}, {N(view.z)}) shown {string.Join(", ", shown)}";
			state += $" | time {N(Time.timeScale)} | wins {die.P1Wins}-{die.P2Wins}";
		}
		return string.Concat(new[] { state }.Concat(Host.drawn.Select(d => "\n  " + d)));
	}

	static string Player(GameObject body, float health, int rifle, int pistol, Behaviour controller) {
		var at = body.transform.position;
		return $" | {body.name} ({N(at.x)}, {N(at.z)}) {N(body.transform.eulerAngles.y)}° hp {N(health)} rifle {rifle} pistol {pistol}"
			+ $" {body.animation.playing ?? "-"} {(controller.enabled ? "on" : "off")}";
	}

	static readonly IFormatProvider Invariant = System.Globalization.CultureInfo.InvariantCulture;

	/// <summary>Two decimals at most, and no minus sign on a zero.</summary>
	static string N(float value) {
		return (Math.Round(value, 2) + 0.0).ToString(Invariant);
	}
}
