using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's commands: key NAME, mouse DX DY, click LABEL, click X Y, wait SECONDS, destroy NAME.
/// </summary>
public static class Commands {
	const float Frame = 1f / 30;
	static string loaded;

	// Loads the scene and runs its first frame.
	public static void Start(string scene)
	{
		EngineHost.sceneLoader = name => {
			loaded = name;
			Scenes.Load(name);
		};
		Scenes.Load(scene);
		EngineHost.Step(Frame);
	}

	// Runs one command; false when it is not understood. A click takes a frame, and the screen it
	// leads to shows in the next.
	public static bool Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		bool numbers = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
		if (words.Length < 2)
			return false;
		if (words[0] == "key")
			EngineHost.PressKey(words[1]);
		else if (words[0] == "mouse" && numbers)
			EngineHost.MoveMouse(x, y);
		else if (words[0] == "click" && numbers)
			EngineHost.Click(x, y);
		else if (words[0] == "click")
		{
			var control = EngineHost.drawn.LastOrDefault(d => d.text == line.Substring(5).Trim());
			if (control == null)
				return false;
			EngineHost.Click(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		}
		else if (words[0] == "wait" && float.TryParse(words[1], out x))
		{
			for (; x > Frame / 2; x -= Frame)
				EngineHost.Step(Frame);
			return true;
		}
		else if (words[0] == "destroy" && GameObject.Find(words[1]) != null)
			UnityEngine.Object.Destroy(GameObject.Find(words[1]));
		else
			return false;
		EngineHost.Step(Frame);
		if (words[0] == "click")
			EngineHost.Step(Frame);
		return true;
	}

	// What OnGUI drew, the new log lines (a repeated line once, with its count), the scene loaded,
	// and what the player sees of the world.
	public static string Report()
	{
		string report = string.Concat(EngineHost.drawn.Select(d => $"  {d.kind} \"{d.text}\" at {d.rect}" + (d.alpha < 1 ? $" alpha {d.alpha:0.##}" : "") + "\n"));
		report += string.Concat(EngineHost.log.GroupBy(l => l).Select(g => "  log: " + g.Key + (g.Count() > 1 ? $" (x{g.Count()})" : "") + "\n"));
		EngineHost.log.Clear();
		if (loaded != null)
			report += "  scene loaded: " + loaded + "\n";
		loaded = null;
		var camera = Camera.main;
		if (camera != null)
		{
			Physics.Raycast(camera.transform.position, camera.transform.forward, out RaycastHit hit, 100);
			report += $"  world: the camera points at {(hit.transform == null ? "nothing" : hit.transform.name)}; light {(camera.GetComponent<Light>().enabled ? "lit" : "dark")};"
				+ $" door hinge at {GameObject.Find("Hinge")?.transform.localEulerAngles.y ?? 0:0} degrees; timeScale {Time.timeScale}\n";
		}
		return report;
	}
}
