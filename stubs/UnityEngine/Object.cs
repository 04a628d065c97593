// Stand-in for the Unity engine: objects, components and behaviours, written from the game's calls.
// Nothing is drawn or heard; each component keeps its values as set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		// False for null or destroyed, as `if (!target)` expects.
		public static implicit operator bool(Object o) => o != null && o.alive;

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.ActiveObjects().SelectMany(o => o.GetComponents<T>()).ToArray();

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		/// <summary>
		/// The object is gone at once and leaves the search list within this call. Unity's Destroy
		/// waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				Engine.objects.Remove(go);
				foreach (var child in go.transform.children.ToList())
					Destroy(child.gameObject);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		// Active only when it and all its parents are.
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity. Turning an object on only gives Awake to
		/// behaviours that never had it.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.Wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Wake();
			return component;
		}

		/// <summary>
		/// A method that no behaviour has is silently skipped. Unity's SendMessage by default logs
		/// an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour>())
				behaviour.Message(methodName, value);
		}

		public static GameObject FindWithTag(string tag) => Engine.ActiveObjects().FirstOrDefault(o => o.tag == tag);

		public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal override bool alive => !destroyed && gameObject.alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// What a player would see or hear of it.
		internal virtual string state => "";

		/// <summary>
		/// This gives the type name and its state, which Show prints. Unity's gives the object's
		/// name and the type in brackets.
		/// </summary>
		public override string ToString() => GetType().Name + state;
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		// World values, kept relative to the parent so that children move with it.
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public Vector3 eulerAngles => rotation.eulerAngles;

		// Turns about the object's own axes.
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

		// Faces the target, keeping the world's up.
		public void LookAt(Transform target)
		{
			var to = target.position - position;
			rotation = Quaternion.Euler(-MathF.Atan2(to.y, MathF.Sqrt(to.x * to.x + to.z * to.z)) * Mathf.Rad2Deg, MathF.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;

		internal override string state => enabled ? "" : " off";
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the method after the delay, on scaled time.
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.behaviour == this);

		// Message methods are private and found by name.
		internal void Message(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void Quit() => Engine.quit = true;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;

		public static float GetFloat(string key) => prefs.GetValueOrDefault(key) is float value ? value : 0;

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static void SetFloat(string key, float value) => prefs[key] = value;

		public static void DeleteAll() => prefs.Clear();
	}
}
