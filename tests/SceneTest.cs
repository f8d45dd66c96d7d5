using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine with nothing saved, and sets up its objects as a scene would.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		dialogSystem.isGamePlaying = false;
	}

	protected static T Make<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

	// Sets or reads a serialized field the way the scene's inspector would, private or not.
	protected static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);
	protected static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);

	static FieldInfo Field(object target, string field) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

	/// <summary>
	/// Runs frames until the condition holds, failing if it does not within 20 s of frames.
	/// </summary>
	protected static void RunUntil(Func<bool> done)
	{
		for (int frame = 0; frame < 1200 && !done(); frame++)
		{
			Engine.Run(1);
		}
		Assert.True(done());
	}

	/// <summary>
	/// What the action writes to the console, where the stand-in logs and opens addresses.
	/// </summary>
	protected static string Console(Action action)
	{
		TextWriter previous = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			System.Console.SetOut(previous);
		}
		return output.ToString();
	}
}
