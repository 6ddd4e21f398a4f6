// Stands in for the game engine's static services, which are not rebuilt here: only the members
// that src/ calls, written from those callers. What a player would see or hear goes to the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Scaled: both stand still while timeScale is near 0.
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	// Keys and mouse movement given by the host, seen in the next frame only.
	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string>();
		internal static float mouseX, mouseY;

		public static bool GetKeyDown(string name) => keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLower());
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
	}

	public static class Physics
	{
		// The nearest live collider along the ray within distance; a ray that starts inside a
		// collider passes through it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float length = (float)Math.Sqrt(Vector3.Dot(direction, direction));
			foreach (var g in GameObject.scene)
			{
				var collider = g.collider;
				if (collider == null || !g.live)
					continue;
				Vector3 to = g.transform.position - origin;
				float along = Vector3.Dot(to, direction) / length, squared = Vector3.Dot(to, to), r2 = collider.radius * collider.radius;
				float aside = squared - along * along;
				if (squared < r2 || along < 0 || aside > r2)
					continue;
				float enter = along - (float)Math.Sqrt(r2 - aside);
				if (enter <= distance)
				{
					distance = enter;
					hitInfo.transform = g.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Screen
	{
		public static int width = 1600, height = 900;
		public static bool showCursor, lockCursor;
	}

	// Kept for the run; 0 for a missing key.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key) => saved.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static float GetFloat(string key) => saved.TryGetValue(key, out var value) && value is float number ? number : 0;

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			saved[key] = value;
		}
	}

	public static class Application
	{
		internal static string levelToLoad;

		// The host's scene loader builds the scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void LoadLevel(int index)
		{
			levelToLoad = index.ToString();
		}

		// There is no hosting web page: the script goes to the log.
		public static void ExternalEval(string script)
		{
			EngineHost.Write("ExternalEval " + script);
		}
	}

	public static class QualitySettings
	{
		static QualityLevel level = QualityLevel.Good;

		public static QualityLevel currentLevel
		{
			get => level;
			set
			{
				level = value;
				EngineHost.Write("quality " + value);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Write(message.ToString());
		}

		public static void LogError(object message)
		{
			EngineHost.Write("Error: " + message);
		}
	}

	// Each control is recorded for the host; a click is taken by the first button or slider of the
	// frame whose Rect holds it.
	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			EngineHost.Draw("Button", position, text);
			return EngineHost.TakeClick(position) != null;
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			EngineHost.Draw("Box", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			EngineHost.Draw("Label", position, text);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			EngineHost.Draw("Texture", position, image?.name);
		}

		// Takes the value under the click.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			EngineHost.Draw("Slider", position, value.ToString("0.##"));
			float? x = EngineHost.TakeClick(position);
			return x == null ? value : leftValue + (rightValue - leftValue) * Mathf.Clamp((x.Value - position.x) / position.width, 0, 1);
		}
	}
}
