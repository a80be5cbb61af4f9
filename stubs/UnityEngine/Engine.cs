// A plain stand-in for the Unity engine: the loop, time, the log and settings. Renderer, animation
// and physics components only keep what they were told, so a run can read it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

// The host's part: frames, clicks, prefabs and the inspector's fields.
public static class EngineHost
{
	internal static bool loading;
	internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();
	internal static readonly List<(Object target, float time)> destroyQueue = new();

	// One frame: Start, Update, coroutines, due destroys, then a pending scene load.
	public static void Step(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Time.fixedTime += deltaTime;
		var behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		var resuming = coroutines.ToList();
		foreach (MonoBehaviour behaviour in behaviours.Where(b => Running(b) && !b.started))
		{
			behaviour.started = true;
			behaviour.Call("Start");
		}
		foreach (MonoBehaviour behaviour in behaviours.Where(Running)) behaviour.Call("Update");
		foreach (var coroutine in resuming)
			if (!coroutine.owner.gameObject.activeInHierarchy || !coroutine.routine.MoveNext())
				coroutines.Remove(coroutine);
		foreach (var due in destroyQueue.Where(d => d.time <= Time.time).ToList())
		{
			destroyQueue.Remove(due);
			if (due.target is GameObject gameObject) Erase(gameObject);
			else if (due.target is Component component) component.gameObject.components.Remove(component);
		}
		SceneManager.LoadPending();
	}

	static bool Running(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

	// A click reaches OnMouseDown only while the collider is on and its object active.
	public static void Click(Collider2D collider)
	{
		if (collider.enabled) collider.gameObject.SendMessage("OnMouseDown");
	}

	// Sets fields as the inspector does, private ones too: name, value, name, value...
	public static void SetFields(Object target, params object[] namesAndValues)
	{
		for (int i = 0; i < namesAndValues.Length; i += 2)
			target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.SetValue(target, namesAndValues[i + 1]);
	}

	// A prefab stays outside the scene, unwoken; Object.Instantiate copies it in.
	public static GameObject CreatePrefab(string name)
	{
		GameObject prefab = new GameObject(name) { inScene = false };
		GameObject.all.Remove(prefab);
		return prefab;
	}

	internal static void ClearScene()
	{
		foreach (GameObject gameObject in GameObject.all.ToList()) Erase(gameObject);
		destroyQueue.Clear();
	}

	static void Erase(GameObject gameObject)
	{
		gameObject.transform.parent?.children.Remove(gameObject.transform);
		GameObject.all.Remove(gameObject);
		coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
		foreach (Transform child in gameObject.transform.children.ToList()) Erase(child.gameObject);
	}
}

public static class Time
{
	public static float deltaTime, time, fixedTime;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
	public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
}

public class SerializeField : Attribute { }

public static class Application { public static int targetFrameRate = -1; }

public static class QualitySettings { public static int vSyncCount = 1, antiAliasing = 2; }

public static class Screen { public static int sleepTimeout; }

public static class SleepTimeout { public const int NeverSleep = -1; }

public class Camera : Behaviour
{
	public float fieldOfView = 60;
	public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
}

public class Collider2D : Behaviour { }

public class SpriteRenderer : Component { public Color color = new Color(1, 1, 1, 1); }

public class Animator : Behaviour
{
	public string playedState;
	public List<string> triggers = new();
	public void Play(string stateName) => playedState = stateName;
	public void SetTrigger(string name) => triggers.Add(name);
}

public class Animation : Behaviour
{
	public string playedClip;
	public bool Play(string animation) => (playedClip = animation) != null;
}
