using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's part. Its state is global, so each test loads a scene of its own, which empties the last.
static class Host
{
	public const float Frame = 0.02f;

	// Objects made after the load wake at once and start in the next frame.
	public static void Load(Action build = null)
	{
		typeof(CheckpointManager).GetField("passedCheckpoints", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		SceneManager.LoadScene(SceneManager.AddToBuild(build ?? (() => { })));
		EngineHost.Step(Frame);
	}

	public static void Run(float seconds = Frame)
	{
		for (int frame = (int)Math.Round(seconds / Frame); frame > 0; frame--) EngineHost.Step(Frame);
	}

	public static string Log(Action action)
	{
		TextWriter console = Console.Out, log = new StringWriter();
		Console.SetOut(log);
		action();
		Console.SetOut(console);
		return log.ToString().Trim().ReplaceLineEndings(" ");
	}

	public static Transform Place(string name, float x = 0, float y = 0, float z = 0)
	{
		Transform transform = new GameObject(name).transform;
		transform.position = new Vector3(x, y, z);
		return transform;
	}

	public static T New<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() => Place(name, x, y, z).gameObject.AddComponent<T>();
	public static bool Gone(string name) => GameObject.Find(name) == null;
	public static void Near(Vector3 expected, Transform actual) => Assert.InRange(Vector3.Distance(expected, actual.position), 0, 0.001f);
	public static Vector3 Right(Component component) => component.transform.rotation * new Vector3(1, 0, 0);
}
