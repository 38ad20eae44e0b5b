// Part of a stand-in for the Unity engine: the frame loop that the host program drives, and the
// engine's static settings (time, application, screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingLevel;

		// Builds the named level's objects; set by the host program.
		public static Action<string> SceneLoader;
		public static bool QuitRequested;

		// The input of the coming frame. Keys and buttons held stay until the host changes them;
		// what is pressed or typed, and the axes, last one frame.
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static readonly HashSet<int> MouseButtons = new HashSet<int>();
		public static readonly HashSet<int> MouseButtonsDown = new HashSet<int>();
		public static Vector3 MousePosition;
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static string InputString = "";

		// What the last frame drew.
		public static readonly List<ScreenItem> Drawn = new List<ScreenItem>();

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.ToArray(); }
		}

		// Resets the engine's own state, as at a fresh start of the program.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				go.DestroyTree();
			routines.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			QuitRequested = false;
			Keys.Clear();
			KeysDown.Clear();
			MouseButtons.Clear();
			MouseButtonsDown.Clear();
			Axes.Clear();
			InputString = "";
			MousePosition = Vector3.zero;
			Drawn.Clear();
			Time.time = 0;
			Time.timeSinceLevelLoad = 0;
			Screen.width = 1152;
			Screen.height = 720;
			Screen.fullScreen = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
			AudioListener.volume = 1;
			QualitySettings.level = 3;
			RenderSettings.fog = false;
			GUI.Reset();
			Physics.Reset();
			Network.Reset();
			MasterServer.Reset();
		}

		// Takes a copy source out of the scene, as a prefab asset.
		public static GameObject MakePrefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				MakePrefab(child.gameObject);
			return go;
		}

		// Unloads the scene and builds the named level at once.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in objects.ToArray())
				go.DestroyTree();
			routines.Clear();
			pendingDestroy.Clear();
			Physics.Reset();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = name;
			if (SceneLoader != null)
				SceneLoader(name);
		}

		internal static void RequestLevel(string name)
		{
			pendingLevel = name;
		}

		public static void Frame()
		{
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			// One FixedUpdate runs for each frame in this stub, after Start. Unity runs
			// FixedUpdate on its own fixed timestep, so it may run zero, one or several times in a
			// frame.
			Call(behaviours, "FixedUpdate");
			Physics.Step();
			Call(behaviours, "Update");
			StepRoutines();
			GUI.Begin(true);
			Call(behaviours, "OnGUI");
			GUI.Begin(false);
			Call(behaviours, "OnGUI");

			foreach (Object o in pendingDestroy.ToArray())
				Object.DestroyImmediate(o);
			pendingDestroy.Clear();
			KeysDown.Clear();
			MouseButtonsDown.Clear();
			Axes.Clear();
			InputString = "";
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour b && b.enabled)
							list.Add(b);
			return list;
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Call(List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Live(b))
					Call(b, method);
		}

		// Sends a message to every live behaviour of the scene.
		internal static void Send(string method, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours())
				Call(b, method, args);
		}

		// Message methods are found by name, private or public; one that takes no parameter
		// gets none.
		internal static void Call(Component target, string method, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == method && m.GetParameters().Length <= 1)
							info = m;
				methods[(type, method)] = info;
			}
			if (info == null)
				return;
			try
			{
				info.Invoke(target, info.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle;
			public object wait;
			public float resumeAt;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body, handle = new Coroutine() };
			Advance(routine);
			if (!routine.handle.done)
				routines.Add(routine);
			return routine.handle;
		}

		static void Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routine.handle.done = true;
				return;
			}
			routine.wait = routine.body.Current;
			if (routine.wait is WaitForSeconds w)
				routine.resumeAt = Time.time + w.seconds;
		}

		// Steps each coroutine whose wait (seconds, or another coroutine) is over; those of destroyed
		// or inactive objects end.
		static void StepRoutines()
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
					continue;
				}
				if (routine.wait is WaitForSeconds && Time.time < routine.resumeAt || routine.wait is Coroutine inner && !inner.done)
					continue;
				Advance(routine);
				if (routine.handle.done)
					routines.Remove(routine);
			}
		}
	}

	public class ScreenItem
	{
		public string Kind;
		public Rect Rect;
		public string Text;
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This stub fixes deltaTime at 1/60 s. In Unity it is the measured length of the last
		/// frame, so it varies from frame to frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum RuntimePlatform
	{
		WindowsEditor, LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		public static bool isWebPlayer { get { return false; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.RequestLevel(name);
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
		}
	}

	public static class Debug
	{
		// The player log.
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int width = 1152;
		public static int height = 720;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// This stub changes the size at once, so the new values show straight away. Unity
			// applies a resolution change only when the current frame has finished.
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class QualitySettings
	{
		internal static int level = 3;

		public static void SetQualityLevel(int index)
		{
			level = index;
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
	}
}
