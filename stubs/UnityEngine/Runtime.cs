// Stand-in for the game engine (Unity 4 API): time, input, screen, application, saved preferences,
// the log and the attributes that the scripts use. The host sets the touch through
// Input.mousePosition and Input.SetButton; the engine's own API is used as it is.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, timeSinceLevelLoad, fixedTime, deltaTime, realtimeSinceStartup;

		public static float timeScale = 1;

		public const float fixedDeltaTime = Engine.FrameTime;
	}

	public static class Input
	{
		static readonly Dictionary<string, int> pressedAt = new Dictionary<string, int>();

		public static Vector3 mousePosition;

		// The host's side: holds or lifts a button; GetButtonDown is true in the first frame after
		// the press.
		public static void SetButton(string buttonName, bool held)
		{
			if (!held) pressedAt.Remove(buttonName);
			else if (!pressedAt.ContainsKey(buttonName)) pressedAt[buttonName] = Engine.frameCount + 1;
		}

		public static bool GetButton(string buttonName) => pressedAt.ContainsKey(buttonName);

		public static bool GetButtonDown(string buttonName) => pressedAt.TryGetValue(buttonName, out int frame) && frame == Engine.frameCount;

		internal static void Reset()
		{
			pressedAt.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 480, height = 320;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		internal static readonly List<string> levels = new List<string>();

		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static bool isEditor => false;

		public static int loadedLevel { get; private set; }

		public static string loadedLevelName => levels[loadedLevel];

		public static void LoadLevel(int index) => LoadLevel(levels[index]);

		// Records the level; where the host gave its builder (Engine.AddLevel), destroys every object
		// not kept by DontDestroyOnLoad and runs the builder in place of reading a scene file. Then
		// tells every object that the level was loaded.
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevel = levels.IndexOf(name);
			Time.timeSinceLevelLoad = 0;
			if (Engine.builders.TryGetValue(name, out Action builder))
			{
				foreach (var go in Engine.scene.Where(go => go.transform.parent == null && !Engine.kept.Contains(go)).ToList()) go.DestroyTree();
				builder();
			}
			foreach (var go in Engine.scene.ToArray()) go.SendMessage("OnLevelWasLoaded", loadedLevel, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset()
		{
			levels.Clear();
			levels.Add("");
			loadedLevel = 0;
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	// The log goes to standard error, so that a console host keeps standard output for itself.
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);

		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);

		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type) => this.type = type;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
