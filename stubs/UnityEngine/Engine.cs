// Stand-in for the Unity engine's player loop: the host's side, which Unity has no class for. It steps frames
// (Start, 2D trigger entries, Update, coroutines, Invoke), feeds input and builds a scene by name through a hook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> BuildScene;
		public static bool QuitRequested;
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static List<Invocation> Invokes = new List<Invocation>();
		internal static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
		internal static bool MouseDown;
		internal static int FrameCount;
		private static HashSet<KeyCode> _keysReleased = new HashSet<KeyCode>();
		private static HashSet<string> _touching = new HashSet<string>();

		public static void Step(float deltaTime)
		{
			FrameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.Started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Started = true;
					Call(behaviour, "Start");
				}
			}
			Triggers();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.Started && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.Components.Contains(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			foreach (Coroutine coroutine in Coroutines.ToArray())
			{
				if (!coroutine.Owner.gameObject.activeInHierarchy)
				{
					Coroutines.Remove(coroutine);
				}
				else if (coroutine.IsReady())
				{
					coroutine.Advance();
				}
			}
			foreach (Invocation invocation in Invokes.Where(x => x.Time <= Time.time).ToArray())
			{
				Invokes.Remove(invocation);
				if (!invocation.Owner.gameObject.Destroyed)
				{
					Call(invocation.Owner, invocation.MethodName);
				}
			}
			KeysDown.Clear();
			KeysUp = _keysReleased;
			_keysReleased = new HashSet<KeyCode>();
			MouseDown = false;
		}

		public static void Press(KeyCode key)
		{
			KeysDown.Add(key);
			_keysReleased.Add(key);
		}

		public static void Tap()
		{
			MouseDown = true;
		}

		public static void Reset()
		{
			foreach (GameObject gameObject in Objects.ToArray())
			{
				Remove(gameObject);
			}
			Coroutines.Clear();
			Invokes.Clear();
			PlayerPrefs.DeleteAll();
			Social.Active = null;
			QuitRequested = false;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return Objects.SelectMany(x => x.Components).OfType<MonoBehaviour>().ToList();
		}

		internal static void Call(Component component, string methodName, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(component, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static T Clone<T>(T original)
		{
			return (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> tree = new List<GameObject> { root };
			for (int i = 0; i < tree.Count; i++)
			{
				tree.AddRange(Objects.Where(x => x.transform.parent == tree[i].transform));
			}
			return tree;
		}

		internal static void Remove(GameObject root)
		{
			List<GameObject> tree = Tree(root);
			foreach (GameObject gameObject in tree.Where(x => x.activeInHierarchy).ToArray())
			{
				gameObject.SendMessage("OnDisable");
			}
			foreach (GameObject gameObject in tree)
			{
				gameObject.Destroyed = true;
				Objects.Remove(gameObject);
			}
		}

		private static void Triggers()
		{
			CircleCollider2D[] colliders = Object.FindObjectsOfType<CircleCollider2D>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					CircleCollider2D a = colliders[i];
					CircleCollider2D b = colliders[j];
					string pair = a.GetHashCode() + ":" + b.GetHashCode();
					// Overlap here is the 3D distance between positions against the summed radii,
					// with no Rigidbody2D or isTrigger check, and only entries are sent; Unity's
					// 2D physics ignores z, also sends exit and stay messages, and sends trigger
					// messages only when a collider is a trigger and one object has a Rigidbody2D.
					bool overlaps = Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
					if (!overlaps)
					{
						_touching.Remove(pair);
					}
					else if (_touching.Add(pair) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					{
						foreach (Component component in a.gameObject.Components.ToArray())
						{
							Call(component, "OnTriggerEnter2D", b);
						}
						foreach (Component component in b.gameObject.Components.ToArray())
						{
							Call(component, "OnTriggerEnter2D", a);
						}
					}
				}
			}
		}

		internal class Invocation
		{
			public MonoBehaviour Owner;
			public string MethodName;
			public float Time;

			public Invocation(MonoBehaviour owner, string methodName, float time)
			{
				Owner = owner;
				MethodName = methodName;
				Time = time;
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour Owner;
		internal bool Done;
		private IEnumerator _routine;
		private int _frame;
		private float _until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			_routine = routine;
		}

		internal bool IsReady()
		{
			Coroutine inner = _routine.Current as Coroutine;
			return Engine.FrameCount > _frame && Time.time >= _until && (inner == null || inner.Done);
		}

		internal void Advance()
		{
			try
			{
				Done = !_routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				Done = true;
			}
			_frame = Engine.FrameCount;
			WaitForSeconds wait = Done ? null : _routine.Current as WaitForSeconds;
			_until = wait == null ? 0f : Time.time + wait.Seconds;
			if (Done)
			{
				Engine.Coroutines.Remove(this);
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}
}
