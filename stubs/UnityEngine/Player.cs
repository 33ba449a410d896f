/*
 * Stands in for Unity's player: the GameObjects alive make one scene, and its loop calls Awake on
 * loading, then each frame Start (once), Update and OnGUI on the behaviours whose GameObject is
 * active, and OnApplicationQuit on quitting. What a player sees and hears goes to standard output;
 * what a player presses comes from standard input, one press a line, or from Press in a test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Player
	{
		internal const float frameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<string> labels = new List<string>();
		internal static int frame;
		internal static KeyCode? key;
		internal static string label;

		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly ConcurrentQueue<string> presses = new ConcurrentQueue<string>();
		static string screen;

		public static bool quit { get; internal set; }

		// Forgets the scene before a new one is built.
		public static void NewScene()
		{
			objects.Clear();
			behaviours.Clear();
			destroyed.Clear();
			started.Clear();
			presses.Clear();
			frame = 0;
			quit = false;
			screen = null;
		}

		public static void Load()
		{
			Call(behaviours.ToList(), "Awake");
		}

		// A Button's name (with n, the n-th active one of that name), a GUI button's label or a key name.
		public static void Press(string line)
		{
			presses.Enqueue(line);
		}

		public static void Run()
		{
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					Press(line);
				}
			}) { IsBackground = true }.Start();
			Stopwatch clock = Stopwatch.StartNew();
			while (!quit)
			{
				Step();
				Thread.Sleep(Math.Max(0, (int)(Time.time * 1000 - clock.ElapsedMilliseconds)));
			}
		}

		public static void Step()
		{
			key = null;
			label = null;
			labels.Clear();
			if (presses.TryDequeue(out string line))
			{
				Take(line);
			}
			List<MonoBehaviour> starting = behaviours.Where(b => b.gameObject.activeInHierarchy && !started.Contains(b)).ToList();
			started.UnionWith(starting);
			Call(starting, "Start");
			Call(behaviours.Where(started.Contains).ToList(), "Update");
			Call(behaviours.Where(started.Contains).ToList(), "OnGUI");
			if (label != null && !labels.Contains(label))
			{
				Console.WriteLine("Player: nothing to press: " + line);
			}
			foreach (GameObject o in destroyed)
			{
				o.transform.SetParent(null);
				o.Remove();
			}
			destroyed.Clear();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.gameObject.destroyed);
			Show();
			frame++;
			if (quit)
			{
				Call(behaviours.ToList(), "OnApplicationQuit");
			}
		}

		static void Take(string line)
		{
			string name = line.Trim();
			int space = name.LastIndexOf(' ');
			if (space < 0 || !int.TryParse(name.Substring(space + 1), out int n))
			{
				n = 1;
			}
			else
			{
				name = name.Substring(0, space);
			}
			UI.Button button = Active().SelectMany(o => o.components.OfType<UI.Button>()).Where(b => b.name == name).Skip(n - 1).FirstOrDefault();
			if (button != null)
			{
				Safely(button.onClick.Invoke);
			}
			else if (Enum.TryParse(name, out KeyCode pressed))
			{
				key = pressed;
			}
			else
			{
				label = name;
			}
		}

		// The screen after each frame in which it changed: every active Text and Button in hierarchy
		// order, and the labels that GUI.Button drew.
		static void Show()
		{
			IEnumerable<string> lines = Active().SelectMany(o => o.components.Select(c =>
				c is UI.Text text ? Path(o) + ": " + text.text : c is UI.Button ? Path(o) + " [button]" : null));
			string now = string.Join("\n", lines.Where(s => s != null).Concat(labels.Select(l => "GUI [" + l + "]")));
			if (now != screen)
			{
				screen = now;
				Console.WriteLine("-- screen at " + Time.time.ToString("0.00") + " s --\n" + now);
			}
		}

		static IEnumerable<GameObject> Active()
		{
			return Active(objects.Where(o => o.transform.parent == null).Select(o => o.transform));
		}

		static IEnumerable<GameObject> Active(IEnumerable<Transform> level)
		{
			return level.Where(t => t.gameObject.activeSelf).SelectMany(t => Active(t.children).Prepend(t.gameObject));
		}

		static string Path(GameObject o)
		{
			return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
		}

		// Calls the private method of that name, found on each behaviour's type or its base types.
		static void Call(List<MonoBehaviour> list, string method)
		{
			foreach (MonoBehaviour b in list)
			{
				if (method != "Awake" && method != "OnApplicationQuit" && !b.gameObject.activeInHierarchy)
				{
					continue;
				}
				for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
					if (m != null)
					{
						Safely(() => m.Invoke(b, null));
						break;
					}
				}
			}
		}

		// As in Unity, an exception in a script is logged and the loop goes on.
		static void Safely(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).ToString());
			}
		}
	}

	public enum KeyCode
	{
		Escape,
		Home,
	}

	public static class Time
	{
		// The seconds the loop has run, a frame at a time.
		public static float time => Player.frame * Player.frameTime;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Player.key == key;
	}

	public static class Screen
	{
		public static int width => 720;
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Player.labels.Add(text);
			return text == Player.label;
		}
	}

	public static class Application
	{
		// Ends the loop after this frame.
		public static void Quit()
		{
			Player.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
