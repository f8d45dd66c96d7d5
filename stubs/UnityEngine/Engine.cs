// Stand-in for the Unity engine's player loop, time, input and coroutines. There is no window and
// no renderer: a host (the example or a test) builds objects, presses input and calls Run, which
// does each frame what the engine would: Awake, Start, FixedUpdate and the physics step, Update,
// coroutines, then due Destroys and a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		const double Epsilon = 1e-6;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double realTime;
		internal static string pendingScene;
		static int frame;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public bool realtime;
			public double due;
			public int frame;
		}

		/// <summary>
		/// Starts afresh: no objects, time 0, timeScale 1, nothing pressed, the given scene active.
		/// </summary>
		public static void Reset(string scene = "")
		{
			foreach (GameObject gameObject in objects)
			{
				gameObject.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Physics.touching.Clear();
			Input.keysDown.Clear();
			Input.buttons.Clear();
			Input.axes.Clear();
			Time.now = realTime = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			frame = 0;
			pendingScene = null;
			SceneManager.active = scene;
			SceneManager.Clear();
		}

		/// <summary>
		/// A template object that is not in the scene: its scripts do not run; Instantiate clones it.
		/// </summary>
		public static GameObject Prefab(string name) => new GameObject(name) { isTemplate = true };

		public static void PressKey(KeyCode key) => Input.keysDown.Add(key);

		public static void SetMouseButton(int button, bool down)
		{
			if (down)
			{
				Input.buttons.Add(button);
			}
			else
			{
				Input.buttons.Remove(button);
			}
		}

		public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

		/// <summary>
		/// Runs the given number of frames, each of the given real length in seconds.
		/// </summary>
		public static void Run(int frames, float seconds = 1f / 60f)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame(seconds);
			}
		}

		static void Frame(float seconds)
		{
			frame++;
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;

			Wake();
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && Runs(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			if (Time.deltaTime > 0)
			{
				Send(Scripts(), "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Send(Scripts(), "Update");

			foreach (Routine routine in routines.ToList())
			{
				if (routine.owner.IsGone || !routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && (routine.realtime ? realTime : Time.now) + Epsilon >= routine.due)
				{
					routine.frame = frame;
					if (!Advance(routine))
					{
						routines.Remove(routine);
					}
				}
			}

			foreach (KeyValuePair<GameObject, double> entry in doomed.ToList())
			{
				if (Time.now + Epsilon >= entry.Value)
				{
					Remove(entry.Key);
				}
			}
			if (pendingScene != null)
			{
				foreach (GameObject gameObject in objects.ToList())
				{
					if (gameObject.transform.parent is null && !gameObject.isTemplate && !gameObject.keep)
					{
						Remove(gameObject);
					}
				}
				SceneManager.active = pendingScene;
				pendingScene = null;
				SceneManager.Loaded();
			}
			Input.keysDown.Clear();
		}

		/// <summary>
		/// The components of type T on active objects in the scene.
		/// </summary>
		internal static List<T> Live<T>() => objects.Where(o => o.Live).SelectMany(o => o.components.OfType<T>()).ToList();

		static List<MonoBehaviour> Scripts() => Live<MonoBehaviour>();

		static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.Live;

		static void Send(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started && Runs(script))
				{
					Call(script, method);
				}
			}
		}

		/// <summary>
		/// Awakes each script on an active object in the scene that has not been awoken.
		/// </summary>
		internal static void Wake()
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.awoken)
				{
					script.awoken = true;
					Call(script, "Awake");
				}
			}
		}

		/// <summary>
		/// Calls a script's method by name, public or private, as the engine does; a script without it is skipped.
		/// </summary>
		internal static object Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return info?.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Sends a message to every script on the object, as contacts do.
		/// </summary>
		internal static void Message(GameObject target, string method, object arg)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
			{
				if (Runs(script))
				{
					Call(script, method, arg);
				}
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name = null)
		{
			Routine routine = new Routine { owner = owner, body = body, name = name, frame = frame };
			if (Advance(routine))
			{
				routines.Add(routine);
			}
		}

		internal static void StopRoutines(MonoBehaviour owner, string name) => routines.RemoveAll(r => r.owner == owner && r.name == name);

		static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				return false;
			}
			routine.realtime = routine.body.Current is WaitForSecondsRealtime;
			routine.due = routine.body.Current switch
			{
				WaitForSeconds wait => Time.now + wait.seconds,
				WaitForSecondsRealtime wait => realTime + wait.seconds,
				_ => Time.now
			};
			return true;
		}

		internal static void Destroy(GameObject gameObject, float delay)
		{
			if (gameObject is null)
			{
				return;
			}
			double due = Time.now + delay;
			// A later call does not postpone a destroy already due sooner.
			doomed[gameObject] = doomed.TryGetValue(gameObject, out double earlier) ? Math.Min(earlier, due) : due;
		}

		static void Remove(GameObject gameObject)
		{
			foreach (Transform child in gameObject.transform.children.ToList())
			{
				Remove(child.gameObject);
			}
			gameObject.transform.SetParent(null);
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			doomed.Remove(gameObject);
		}
	}

	public static class Time
	{
		internal static double now;

		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime(float time)
		{
			seconds = time;
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<int> buttons = new HashSet<int>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButton(int button) => buttons.Contains(button);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
	}
}
