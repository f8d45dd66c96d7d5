// Stand-in for the Unity engine's Animator, AudioSource, Camera, Gizmos, PlayerPrefs, Debug,
// Application and the field attributes. There is no animation, sound, drawing, browser or device:
// the Animator keeps its parameters, AudioSource notes that it played, PlayerPrefs lives in
// memory, and Debug.Log, OpenURL and Quit write to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetTrigger(string name) => parameters[name] = 1f;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => GetFloat(name) != 0f;
		public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0f;

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, float>(parameters);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera on an active object tagged "MainCamera".
		/// </summary>
		public static Camera main => Engine.Live<Camera>().FirstOrDefault(camera => camera.enabled && camera.CompareTag("MainCamera"));
	}

	public class Sprite : Object
	{
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() => Console.WriteLine("Application.Quit");
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}
}
