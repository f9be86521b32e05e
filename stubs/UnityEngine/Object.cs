// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): only the members the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// This is only a null test, so a destroyed object still converts to true, unlike Unity,
		/// where a destroyed object compares equal to null.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null);
		}

		/// <summary>
		/// Removal is immediate and OnDestroy is never called, unlike Unity, which destroys at the
		/// end of the frame and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			Component component = obj as Component;
			if (gameObject != null)
			{
				Engine.Remove(gameObject);
			}
			else if (component != null)
			{
				if (component.gameObject.activeInHierarchy)
				{
					Engine.Call(component, "OnDisable");
				}
				component.gameObject.Components.Remove(component);
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
			gameObject.Kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			List<GameObject> tree = Engine.Tree(source);
			Dictionary<object, object> copies = new Dictionary<object, object>();
			foreach (GameObject gameObject in tree)
			{
				GameObject copy = Engine.Clone(gameObject);
				copy.Components = new List<Component>();
				copy.Kept = false;
				copies[gameObject] = copy;
				foreach (Component component in gameObject.Components)
				{
					Component componentCopy = Engine.Clone(component);
					componentCopy.Started = false;
					copy.Components.Add(componentCopy);
					copies[component] = componentCopy;
				}
			}
			foreach (object copy in copies.Values)
			{
				for (Type type = copy.GetType(); type != null; type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(copy);
						if (value != null && copies.ContainsKey(value))
						{
							field.SetValue(copy, copies[value]);
						}
					}
				}
			}
			GameObject root = (GameObject)copies[source];
			root.name = source.name + "(Clone)";
			root.transform.parent = null;
			root.ActiveSelf = true;
			List<GameObject> rootCopies = tree.Select(x => (GameObject)copies[x]).ToList();
			Engine.Objects.AddRange(rootCopies);
			foreach (GameObject copy in rootCopies)
			{
				foreach (Component component in copy.Components.ToArray())
				{
					Engine.Call(component, "Awake");
					if (copy.activeInHierarchy)
					{
						Engine.Call(component, "OnEnable");
					}
				}
			}
			return (T)copies[original];
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Objects.Where(x => x.activeInHierarchy).SelectMany(x => x.Components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> Components = new List<Component>();
		internal bool ActiveSelf = true;
		internal bool Destroyed;
		internal bool Kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf
		{
			get { return ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return ActiveSelf && !Destroyed && (transform == null || transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Components.Add(component);
			Engine.Call(component, "Awake");
			if (activeInHierarchy)
			{
				Engine.Call(component, "OnEnable");
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			List<GameObject> tree = Engine.Tree(this);
			List<bool> before = tree.Select(x => x.activeInHierarchy).ToList();
			ActiveSelf = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (before[i] != tree[i].activeInHierarchy)
				{
					tree[i].SendMessage(before[i] ? "OnDisable" : "OnEnable");
				}
			}
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in Components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool Started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		/// <summary>
		/// parent is a plain field and position is not relative to it, so moving a parent does not
		/// move its children, unlike Unity's Transform.
		/// </summary>
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			Engine.Coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invokes.Add(new Engine.Invocation(this, methodName, Time.time + time));
		}
	}
}
