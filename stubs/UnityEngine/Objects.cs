// A plain stand-in for the Unity engine: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
		// Only this object's own components are copied; unlike Unity, which clones the whole
		// hierarchy, the children are not copied.
		copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
		copy.transform.localScale = original.transform.localScale;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(original.activeSelf);
		return copy;
	}

	// At the end of the frame in which t game seconds have passed; a game object goes with its children.
	public static void Destroy(Object obj, float t = 0) => EngineHost.destroyQueue.Add((obj, Time.time + t));
}

public class GameObject : Object
{
	internal static readonly List<GameObject> all = new();
	internal readonly List<Component> components = new();
	internal bool inScene = true;
	bool active = true;
	public string tag = "Untagged";
	public Transform transform { get; }

	public GameObject(string name)
	{
		this.name = name;
		components.Add(transform = new Transform { gameObject = this });
		all.Add(this);
	}

	public bool activeSelf => active;
	public bool activeInHierarchy => active && (transform.parent?.gameObject.activeInHierarchy ?? true);

	public void SetActive(bool value)
	{
		active = value;
		Wake();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		Wake();
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

	// Calls the method, private ones too, on each behaviour of the object while it is active.
	public void SendMessage(string methodName, object value = null)
	{
		if (activeInHierarchy)
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName, value);
	}

	// Awake, once, for the object and its children while they are active in a scene; a scene being built
	// waits until it is whole.
	internal void Wake()
	{
		if (EngineHost.loading || !inScene || !activeInHierarchy) return;
		foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
		{
			behaviour.awoken = true;
			behaviour.Call("Awake");
		}
		foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();

	internal Component CopyTo(GameObject owner)
	{
		Component copy = (Component)MemberwiseClone();
		copy.gameObject = owner;
		if (copy is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
		return copy;
	}
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started;

	// Runs the routine to its first yield; the loop resumes it each frame after Update.
	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext()) EngineHost.coroutines.Add((this, routine));
	}

	internal void Call(string methodName, object value = null)
	{
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public class Transform : Component
{
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);
	internal readonly List<Transform> children = new();
	public Transform parent { get; private set; }

	// Moves the transform under the new parent, keeping its place in the world.
	public void SetParent(Transform newParent)
	{
		Vector3 worldPosition = position;
		Quaternion worldRotation = rotation;
		parent?.children.Remove(this);
		(parent = newParent)?.children.Add(this);
		position = worldPosition;
		rotation = worldRotation;
	}

	public Vector3 position
	{
		get => parent?.TransformPoint(localPosition) ?? localPosition;
		set => localPosition = parent?.InverseTransformPoint(value) ?? value;
	}

	public Quaternion rotation
	{
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}

	public Vector3 TransformPoint(Vector3 point)
	{
		Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
		return parent?.TransformPoint(inParent) ?? inParent;
	}

	internal Vector3 InverseTransformPoint(Vector3 point)
	{
		Vector3 local = Quaternion.Inverse(localRotation) * ((parent?.InverseTransformPoint(point) ?? point) - localPosition);
		return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
	}

	public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

	public void RotateAround(Vector3 point, Vector3 axis, float angle)
	{
		Quaternion turn = Quaternion.AngleAxis(angle, axis);
		position = point + turn * (position - point);
		rotation = turn * rotation;
	}
}
