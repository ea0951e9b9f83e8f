// A stand-in for the Unity engine: the loop that wakes, starts and updates the scripts of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>
		/// The objects of the scene, children included, in the order they joined it.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// The object and its children join the scene; their active scripts wake.
		/// </summary>
		public static void Add(GameObject go)
		{
			Join(go);
			go.Wake();
		}

		static void Join(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			foreach (Transform child in go.transform.children)
			{
				Join(child.gameObject);
			}
		}

		/// <summary>
		/// Drops every object of the scene, as a scene load does; statics keep their values.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
		}

		/// <summary>
		/// One frame: Start for the scripts that have not started, Update for every script on an
		/// active object, then the destroyed objects leave the scene.
		/// </summary>
		public static void Frame()
		{
			Time.Advance();
			GameObject[] live = objects.ToArray();
			foreach (string step in new[] { "Start", "Update" })
			{
				foreach (GameObject go in live.Where(go => !go.destroyed && go.activeInHierarchy))
				{
					foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
					{
						if (step == "Update" || !script.started)
						{
							script.started = true;
							Call(script, step);
						}
					}
				}
			}
			objects.RemoveAll(go => go.destroyed);
		}

		internal static void Call(MonoBehaviour script, string methodName)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
			{
				Call(script, method);
			}
		}

		/// <summary>
		/// As in Unity, an exception in a script is written to the console and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour script, MethodInfo method, params object[] args)
		{
			try
			{
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(script.GetType().Name + "." + method.Name + ": " + e.InnerException);
			}
		}
	}

	public static class Time
	{
		static double now;

		public static float time => (float)now;
		public static float deltaTime => 1f / 60;

		internal static void Advance()
		{
			now += 1.0 / 60;
		}
	}

	public enum KeyCode
	{
		Return,
		Escape
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> before = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// What is held in the coming frame: keys and buttons by name, and the axes set in it.
		/// </summary>
		public static void SetFrame(IEnumerable<string> names, IDictionary<string, float> axisValues)
		{
			before = held;
			held = new HashSet<string>(names);
			axes = new Dictionary<string, float>(axisValues);
		}

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
		public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName);
	}

	/// <summary>
	/// Keeps what the scripts ask of the player, for the host to act on and show.
	/// </summary>
	public static class Application
	{
		public static int levelToLoad = -1;
		public static string urlOpened;
		public static bool quitting;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting = true;
		}

		public static void OpenURL(string url)
		{
			urlOpened = url;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
