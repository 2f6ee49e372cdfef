// Stands in for the Unity engine: the player loop, its clock, scene loading and MonoBehaviour, written from what the scripts call.
// The host calls Engine.Frame once a frame and builds scene N in Engine.BuildScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<int> BuildScene;
		public static bool quit;
		internal static double now;
		internal static int frame;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static List<Timer> timers = new List<Timer>();
		internal static int pendingLevel = -1;

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int after;
		}

		public static void Frame()
		{
			frame++;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Live(b))
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null) b.StartCoroutine(routine);
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, "Update");
			foreach (Timer t in timers.ToList())
				if (t.due <= now && t.after < frame && timers.Remove(t) && t.owner)
				{
					if (t.routine != null) Resume(t.owner, t.routine);
					else Call(t.owner, t.method);
				}
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, "OnGUI");
			foreach (KeyValuePair<Object, double> d in destroys.ToList())
				if (d.Value <= now && destroys.Remove(d) && d.Key) d.Key.DestroyNow();
			if (pendingLevel >= 0) Load(pendingLevel);
			Input.before = new HashSet<KeyCode>(Input.keys);
			Input.mouseBefore = Input.mouseHeld;
		}

		// Clears the scene and has the host build scene n.
		public static void Load(int n)
		{
			foreach (GameObject o in objects.ToList()) o.DestroyNow();
			objects.Clear();
			destroys.Clear();
			timers.Clear();
			pendingLevel = -1;
			Application.loadedLevel = n;
			Console.WriteLine("scene " + n + " loaded");
			BuildScene(n);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		// Lifecycle methods and Invoke targets are found by name, public or not, as the engine does.
		internal static object Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return null;
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { Console.WriteLine("exception in " + b.GetType().Name + "." + method + ": " + e.InnerException); return null; }
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e) { Console.WriteLine("exception in " + owner.GetType().Name + " coroutine: " + e); return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			timers.Add(new Timer { owner = owner, routine = routine, due = now + (wait == null ? 0 : wait.seconds), after = frame });
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.now + time, after = Engine.frame - 1 }); }

		// Runs the routine up to its first yield at once, as the engine does.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		public static void print(object message) { Console.WriteLine(message); }

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at a thirtieth of a second here; Unity measures each frame's actual duration.
		/// </summary>
		public static float deltaTime { get { return 1f / 30; } }
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }

		/// <summary>
		/// Unity opens the URL in the system's browser or app; here it is only printed.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url + " (nothing is opened)"); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>
	/// Only these two keys exist here; Unity's KeyCode has a member for every key.
	/// </summary>
	public enum KeyCode { Escape = 27, F = 102 }

	// The host sets the keys held and the mouse each frame; mousePosition is measured from the bottom-left.
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
		internal static bool mouseBefore;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !before.Contains(key); }

		/// <summary>
		/// Only button 0 can report held here; Unity also reports 1 (right) and 2 (middle).
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}
}
