// A stand-in for the Unity engine: the scene, its objects and scripts, and the host's frame loop.
// No physics, no renderer, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}

public class Object
{
	public string name;

	// The object leaves the scene at the end of the frame.
	public static void Destroy(GameObject obj) => Engine.pending.Add(obj);

	// Copies the object tree with its components and their field values into the scene.
	public static GameObject Instantiate(GameObject original)
	{
		// Field values are copied shallowly, so a copied script still points at the original's
		// objects, whereas Unity remaps references inside the copied tree. Awake waits for the
		// next Frame here instead of running inside Instantiate as in Unity.
		GameObject copy = new GameObject(original.name) { tag = original.tag };
		copy.transform.localPosition = original.transform.localPosition;
		copy.transform.localScale = original.transform.localScale;
		foreach (Component component in original.components)
		{
			copy.components.Add(component.CopyFor(copy));
		}
		foreach (Transform child in original.transform.children)
		{
			Instantiate(child.gameObject).transform.SetParent(copy.transform, false);
		}
		return copy;
	}

	public static T[] FindObjectsOfType<T>() => Engine.live.SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
		Engine.live.Add(this);
	}

	public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name);

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T GetComponentInChildren<T>()
	{
		T component = GetComponent<T>();
		foreach (Transform child in transform.children)
		{
			if (component != null) break;
			component = child.gameObject.GetComponentInChildren<T>();
		}
		return component;
	}

	public T AddComponent<T>() where T : Component, new()
	{
		// Awake runs at the next Frame, not inside AddComponent as in Unity, so fields set right
		// after this call are already in place when Awake runs.
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	// Calls the named method, private ones included, on each script of this object.
	public void SendMessage(string methodName, object value)
	{
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
		{
			Engine.Call(script, methodName, value);
		}
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

	public T GetComponent<T>() => gameObject.GetComponent<T>();

	public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

	internal Component CopyFor(GameObject owner)
	{
		Component copy = (Component)MemberwiseClone();
		copy.gameObject = owner;
		return copy;
	}
}

public class Behaviour : Component
{
}

public class MonoBehaviour : Behaviour
{
	public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Coroutine { owner = this, routine = routine });

	public static void print(object message) => Debug.Log(message);
}

public class Transform : Component
{
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	internal readonly List<Transform> children = new List<Transform>();

	public Transform parent { get; private set; }

	public Vector3 position
	{
		// Only positions add up here; the parent's scale is ignored, unlike Unity.
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}

	public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

	public void SetParent(Transform newParent, bool worldPositionStays = true)
	{
		Vector3 world = position;
		if (parent != null) parent.children.Remove(this);
		parent = newParent;
		if (parent != null) parent.children.Add(this);
		if (worldPositionStays) position = world;
	}
}

public class WaitForSeconds
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// The host's side of the engine: it plays frames and clears the scene.
public static class Engine
{
	internal class Coroutine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float wakeTime;
	}

	internal static readonly List<GameObject> live = new List<GameObject>();
	internal static readonly HashSet<GameObject> pending = new HashSet<GameObject>();
	static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static readonly List<Coroutine> coroutines = new List<Coroutine>();

	// Plays one frame: Awake, Start, Update, coroutines, LateUpdate, then pending destroys.
	public static void Frame()
	{
		Time.time += Time.deltaTime;
		List<Coroutine> waiting = coroutines.ToList();
		List<MonoBehaviour> scripts = live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour script in scripts.Where(s => awoken.Add(s)))
		{
			Call(script, "Awake");
		}
		foreach (MonoBehaviour script in scripts.Where(s => !pending.Contains(s.gameObject) && started.Add(s)))
		{
			Call(script, "Start");
		}
		scripts = scripts.Where(started.Contains).ToList();
		foreach (MonoBehaviour script in scripts)
		{
			Call(script, "Update");
		}
		foreach (Coroutine coroutine in waiting.Where(c => Time.time >= c.wakeTime))
		{
			coroutines.Remove(coroutine);
			Step(coroutine);
		}
		foreach (MonoBehaviour script in scripts)
		{
			Call(script, "LateUpdate");
		}
		foreach (GameObject obj in pending.ToList())
		{
			Remove(obj, true);
		}
		pending.Clear();
	}

	// Takes the object tree out of the scene without destroying it, so that it serves as a prefab.
	public static void MakePrefab(GameObject obj) => Remove(obj, false);

	// Destroys every object in the scene, as unloading it does.
	public static void Clear()
	{
		foreach (GameObject obj in live.ToList())
		{
			Remove(obj, true);
		}
		pending.Clear();
		awoken.Clear();
		started.Clear();
		coroutines.Clear();
		Time.time = 0;
	}

	internal static void Step(Coroutine coroutine)
	{
		if (!live.Contains(coroutine.owner.gameObject) || !coroutine.routine.MoveNext()) return;
		WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
		coroutine.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		coroutines.Add(coroutine);
	}

	static void Remove(GameObject obj, bool destroy)
	{
		if (!live.Remove(obj)) return;
		foreach (Transform child in obj.transform.children.ToList())
		{
			Remove(child.gameObject, destroy);
		}
		if (!destroy) return;
		if (obj.transform.parent != null) obj.transform.parent.children.Remove(obj.transform);
		foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().Where(awoken.Contains))
		{
			Call(script, "OnDisable");
			Call(script, "OnDestroy");
		}
	}

	internal static void Call(MonoBehaviour script, string methodName, params object[] args)
	{
		MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null && method.GetParameters().Length == args.Length)
		{
			// An exception thrown by a script leaves Frame at once. Unity logs it and goes on with
			// the other scripts.
			method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
