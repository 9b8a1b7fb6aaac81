// Stand-in for the Unity engine (not Unity's code): time, input, PlayerPrefs, logging,
// Application, audio, and the asset and component types the game's scripts call. Art and sound
// are blank: a Sprite is a name, an AudioClip a name and a length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's length times timeScale, set by Host.Frame.</summary>
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)Host.realTime; } }
	}

	public static class Input
	{
		/// <summary>Set by the host: where the pointer is and whether button 0 is held.</summary>
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool wasHeld;
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseHeld && !wasHeld; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { return ints.TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine ("ERROR: " + message); }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform {
			get { return OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer : OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
		}
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public TextAsset (string text) { this.text = text; }
		public string text { get; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		double playedAt = double.MinValue;
		/// <summary>The last clip given to PlayOneShot.</summary>
		public AudioClip lastOneShot;
		public void Play () { playedAt = Host.realTime; }
		public bool isPlaying { get { return clip != null && Host.realTime < playedAt + clip.length; } }
		public void PlayOneShot (AudioClip c) { lastOneShot = c; }
	}

	public class Animator : Behaviour { }
	public class Collider : Component { }
	public class SpriteRenderer : Component { public Sprite sprite; }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float> ();
		public bool SetFloat (string name, float value) { values [name] = value; return true; }
		public bool GetFloat (string name, out float value) { return values.TryGetValue (name, out value); }
	}
}
