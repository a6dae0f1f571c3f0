// Stand-in for the game engine's player services (Application, Time, Screen, Input, AudioListener, Debug,
// WaitForSeconds, the immediate-mode GUI and the navigation agent): only the members the scripts call.
// Loading a level, opening an address and quitting each print one line, as the player's log would;
// a level load destroys what was not kept, but no scene is read, no browser opened, nothing drawn.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			if(string.IsNullOrEmpty(name))
			{
				Debug.LogError("LoadLevel: no level name, nothing loaded");
				return;
			}
			Loaded(-1, name);
		}

		public static void LoadLevel(int index)
		{
			Loaded(index, null);
		}

		// Every root object not kept with DontDestroyOnLoad goes, with its children, before the new level
		// is recorded and what remains hears OnLevelWasLoaded.
		private static void Loaded(int index, string name)
		{
			Console.WriteLine("LoadLevel " + (name ?? index.ToString()));
			foreach(GameObject go in Host.Scene.ToArray())
			{
				if(go.transform.parent == null && !go.KeptOnLoad)
				{
					Object.Destroy(go);
				}
			}
			loadedLevel = index;
			loadedLevelName = name;
			foreach(MonoBehaviour behaviour in Host.Behaviours())
			{
				Host.Call(behaviour, "OnLevelWasLoaded", index);
			}
		}

		public static void OpenURL(string url)
		{
			Host.OpenedURL = url;
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.QuitCalled = true;
			Console.WriteLine("Quit");
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum KeyCode
	{
		Escape,
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.Key == key;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : ScriptableObject
	{
	}

	/// <summary>
	/// Each control is recorded as drawn (Host.Drawn); the first button drawn under this frame's click takes
	/// it and answers true, and later controls do not see it.
	/// </summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin { get; set; }

		public static bool Button(Rect position, string text)
		{
			return Host.Draw("Button", position, text);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Host.Draw("Button", position, image ? image.name : "");
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Host.Draw("Button", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Host.Draw("Box", position, text);
		}

		public static void Label(Rect position, string text)
		{
			Host.Draw("Label", position, text);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Host.Draw("Window", clientRect, text);
			func(id);
			return clientRect;
		}
	}

	/// <summary>
	/// No navigation mesh: the agent goes straight to its destination at its speed, one step each frame,
	/// and faces the way it goes when updateRotation is set.
	/// </summary>
	public sealed class NavMeshAgent : Component
	{
		private bool Moving;

		public float radius { get; set; }
		public float acceleration { get; set; }
		public float angularSpeed { get; set; }
		public float speed { get; set; }
		public float baseOffset { get; set; }
		public bool updatePosition { get; set; }
		public bool updateRotation { get; set; }
		public Vector3 velocity { get; private set; }
		public Vector3 destination { get; private set; }
		public Vector3 nextPosition
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public NavMeshAgent()
		{
			speed = 3.5f;
			updatePosition = true;
			updateRotation = true;
		}

		public void SetDestination(Vector3 target)
		{
			destination = target;
			Moving = true;
		}

		public void Stop()
		{
			Moving = false;
			velocity = Vector3.zero;
		}

		internal void Move(float deltaTime)
		{
			if(!Moving)
			{
				return;
			}
			Vector3 offset = destination - transform.position;
			float step = speed * deltaTime;
			Vector3 move = offset.magnitude <= step ? offset : offset.normalized * step;
			Moving = move.sqrMagnitude < offset.sqrMagnitude;
			velocity = move / deltaTime;
			if(updatePosition)
			{
				transform.position += move;
			}
			Vector3 heading = new Vector3(offset.x, 0, offset.z);
			if(updateRotation && heading.sqrMagnitude > 0)
			{
				transform.forward = heading;
			}
		}
	}
}
