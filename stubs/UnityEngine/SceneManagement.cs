// A plain stand-in for the Unity engine: scenes, which the host registers in build order, and the UI button.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager
	{
		static readonly List<Action> scenes = new();
		static int activeScene = -1, pendingScene = -1;

		// Registers how the next scene in build order is built and returns its build index.
		public static int AddToBuild(Action build)
		{
			scenes.Add(build);
			return scenes.Count - 1;
		}

		// Loads at the end of the frame.
		public static void LoadScene(int sceneBuildIndex) => pendingScene = sceneBuildIndex;

		public static Scene GetActiveScene() => new Scene { buildIndex = activeScene };

		// Destroys every object of the scene, builds the new one whole, then wakes it.
		internal static void LoadPending()
		{
			if (pendingScene < 0) return;
			(activeScene, pendingScene) = (pendingScene, -1);
			EngineHost.ClearScene();
			EngineHost.loading = true;
			scenes[activeScene]();
			EngineHost.loading = false;
			foreach (GameObject gameObject in GameObject.all.ToList()) gameObject.Wake();
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction listeners;
		public void AddListener(UnityAction call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }
}
