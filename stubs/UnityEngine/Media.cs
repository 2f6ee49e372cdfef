// Stands in for the Unity engine: animation, audio, player prefs and the device, written from what the scripts call.
// Clips follow their length over their speed on the engine's clock; sounds, the activity indicator and logs are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public float speed = 1;
		public WrapMode wrapMode;
		internal AnimationClip clip;
		internal bool playing;
		internal double start;
	}

	public class Animation : Component, System.Collections.IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, clip = clip }; }

		public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }

		/// <summary>
		/// Starts only this state and leaves the others playing; Unity's Play(name) by default also
		/// stops the other animations in the same layer.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			s.playing = true;
			s.start = Engine.now;
			return true;
		}

		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }

		public void Stop(string name) { if (this[name] != null) this[name].playing = false; }

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.playing && (s.wrapMode == WrapMode.Loop || (Engine.now - s.start) * s.speed < s.clip.length);
		}

		public bool isPlaying { get { return states.Keys.Any(IsPlaying); } }
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;

		/// <summary>
		/// Only prints the clip's name; Unity plays the sound through the source.
		/// </summary>
		public void Play() { Console.WriteLine("sound " + clip.name); }

		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("sound " + clip.name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name + " at " + position); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Written on Save to a file beside the running program, and read back at first use.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static int GetInt(string key) { int i; return int.TryParse(GetString(key), out i) ? i : 0; }

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing here; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

		public static void StartActivityIndicator() { Console.WriteLine("activity indicator on"); }
	}

	// Types only: the scripts name them and call nothing on them.
	public class AndroidJavaClass { }

	public class AndroidJavaObject { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is discarded, so this attribute cannot bring the required component in
		/// alongside, as it does in Unity.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}
}
