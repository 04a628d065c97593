// Stand-in for the Unity engine: the scene loader and the frame loop that the engine runs, and that
// the host drives here. Engine is the host's side of it, not a Unity class.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double time;
		internal static int loading = -1;
		static double fixedTime;
		static bool live;

		public static List<GameObject> ActiveObjects() => objects.Where(o => o.activeInHierarchy).ToList();

		static List<MonoBehaviour> Behaviours() => ActiveObjects().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

		// Awake once for each behaviour of a loaded scene whose object is active.
		internal static void Wake()
		{
			if (!live)
				return;
			foreach (var behaviour in Behaviours())
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awoken = true;
					behaviour.Message("Awake");
				}
		}

		// Start before a behaviour's first frame, then the message, on enabled behaviours of active objects.
		static void Send(string message)
		{
			foreach (var behaviour in Behaviours())
			{
				if (!behaviour.isActiveAndEnabled)
					continue;
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Message("Start");
				}
				if (message != null)
					behaviour.Message(message);
			}
		}

		public static void Frame()
		{
			if (loading >= 0)
				Load();
			Send(null);
			Time.deltaTime = step;
			for (fixedTime += step * Time.timeScale; fixedTime >= step; fixedTime -= step)
				Send("FixedUpdate");
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			Send("Update");
			foreach (var invoke in invokes.Where(i => i.due <= time + 1e-6).ToList())
				if (invokes.Remove(invoke))
					invoke.behaviour.Message(invoke.method);
			Send("LateUpdate");
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / step); frames > 0; frames--)
				Frame();
		}

		// The old scene's objects and pending Invokes go; the host's code fills the new one.
		static void Load()
		{
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			invokes.Clear();
			var (name, layout) = SceneManager.build[loading];
			SceneManager.active = new Scene { name = name, buildIndex = loading };
			loading = -1;
			live = false;
			layout();
			live = true;
			Wake();
		}

		// A new run for a test: no scene, no saved values, time running.
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			time = fixedTime = 0;
			Time.timeScale = 1;
			loading = -1;
			quit = false;
			PlayerPrefs.DeleteAll();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		internal static readonly List<(string name, Action layout)> build = new List<(string, Action)>();
		internal static Scene active = new Scene { buildIndex = -1 };

		// The host lists each scene in build order, with the code that fills it.
		public static void AddToBuild(string name, Action layout) => build.Add((name, layout));

		public static Scene GetActiveScene() => active;

		public static void LoadSceneAsync(string sceneName) => Load(build.FindIndex(s => s.name == sceneName), sceneName);

		public static void LoadSceneAsync(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);

		// Takes effect at the next frame; a scene not on the build list loads nothing.
		static void Load(int index, object asked)
		{
			if (index < 0 || index >= build.Count)
				Debug.Log("Error: scene " + asked + " is not in the build list, so it cannot be loaded");
			else
				Engine.loading = index;
		}
	}
}
