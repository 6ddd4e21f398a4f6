// Stands in for the game engine's player loop, which is not rebuilt here, and is the host's part:
// the host (the example or a test) steps frames, feeds keys, mouse and clicks, reads what OnGUI
// drew and the log, and sets the scene loader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public record Drawn(string kind, Rect rect, string text, float alpha);

		// What OnGUI drew in the last frame.
		public static List<Drawn> drawn = new List<Drawn>();
		public static List<string> log = new List<string>();
		// Builds the scene of a name, or of an index given as its digits.
		public static Action<string> sceneLoader;

		static List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<string> keys = new HashSet<string>();
		static float mouseX, mouseY;
		static Vector3? click, frameClick;

		public static void Reset()
		{
			GameObject.scene.Clear();
			coroutines.Clear();
			drawn.Clear();
			log.Clear();
			PlayerPrefs.saved.Clear();
			keys.Clear();
			mouseX = mouseY = 0;
			click = null;
			sceneLoader = null;
			Application.levelToLoad = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Screen.showCursor = Screen.lockCursor = false;
		}

		public static void PressKey(string name)
		{
			keys.Add(name.ToLower());
		}

		public static void MoveMouse(float dx, float dy)
		{
			mouseX += dx;
			mouseY += dy;
		}

		public static void Click(float x, float y)
		{
			click = new Vector3(x, y, 0);
		}

		public static void Step(float seconds)
		{
			Input.keys = keys;
			keys = new HashSet<string>();
			Input.mouseX = mouseX;
			Input.mouseY = mouseY;
			mouseX = mouseY = 0;
			frameClick = click;
			click = null;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			var behaviours = GameObject.scene.Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (var b in behaviours.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.live))
				Send(b, "Update");
			var due = coroutines.Where(c => c.due <= Time.time && c.owner.gameObject.live).ToList();
			coroutines.RemoveAll(due.Contains);
			foreach (var c in due)
				Resume(c.owner, c.routine);
			drawn = new List<Drawn>();
			foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.live))
			{
				GUI.color = new Color(1, 1, 1, 1);
				Send(b, "OnGUI");
			}

			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			foreach (var g in GameObject.scene.Where(g => g.doomed || level != null))
				g.destroyed = true;
			GameObject.scene.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			if (level != null)
				sceneLoader(level);
		}

		internal static void Stop(MonoBehaviour owner)
		{
			coroutines.RemoveAll(c => c.owner == owner);
		}

		// Runs the coroutine to its next yield, and keeps it until its wait has passed.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + " in a coroutine of " + owner.GetType().Name + ": " + e.Message);
				return;
			}
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			coroutines.Add((owner, routine, Time.time + wait));
		}

		// Messages are found by name, private ones too; an exception is logged and the frame goes on.
		static void Send(MonoBehaviour behaviour, string message)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		internal static void Write(string line)
		{
			log.Add(line);
		}

		internal static void Draw(string kind, Rect rect, string text)
		{
			drawn.Add(new Drawn(kind, rect, text, GUI.color.a));
		}

		// The x of this frame's click where the Rect holds it; the click is then taken.
		internal static float? TakeClick(Rect rect)
		{
			if (frameClick is not Vector3 point || point.x < rect.x || point.x > rect.x + rect.width || point.y < rect.y || point.y > rect.y + rect.height)
				return null;
			frameClick = null;
			return point.x;
		}
	}
}
