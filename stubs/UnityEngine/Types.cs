// Stand-in for the Unity engine's value types and static services (Vector3, Quaternion, Color, Mathf, Random,
// Time, Input, Debug, Application, PlayerPrefs, WWW): only the members the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public float magnitude
		{
			get { return Mathf.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0f)
			{
				return target;
			}
			return current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			// The rotation whose z axis points along forward and whose y axis lies toward upwards.
			Vector3 f = forward * (1f / forward.magnitude);
			Vector3 r = Vector3.Cross(upwards, f);
			r = r * (1f / r.magnitude);
			Vector3 u = Vector3.Cross(f, r);
			Quaternion q = new Quaternion();
			float trace = r.x + u.y + f.z;
			if (trace > 0f)
			{
				float s = Mathf.Sqrt(trace + 1f) * 2f;
				q.w = 0.25f * s;
				q.x = (u.z - f.y) / s;
				q.y = (f.x - r.z) / s;
				q.z = (r.y - u.x) / s;
			}
			else if (r.x > u.y && r.x > f.z)
			{
				float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
				q.w = (u.z - f.y) / s;
				q.x = 0.25f * s;
				q.y = (u.x + r.y) / s;
				q.z = (f.x + r.z) / s;
			}
			else if (u.y > f.z)
			{
				float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
				q.w = (f.x - r.z) / s;
				q.x = (u.x + r.y) / s;
				q.y = 0.25f * s;
				q.z = (f.y + u.z) / s;
			}
			else
			{
				float s = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
				q.w = (r.y - u.x) / s;
				q.x = (f.x + r.z) / s;
				q.y = (f.y + u.z) / s;
				q.z = 0.25f * s;
			}
			return q;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f); }
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}
	}

	public static class Random
	{
		private static System.Random _random = new System.Random();

		public static float value
		{
			get { return (float)_random.NextDouble(); }
		}

		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode
	{
		C,
		R,
		Delete,
		Escape,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		/// <summary>
		/// This is true only in the frame of the press, the same as GetKeyDown, unlike Unity, where
		/// GetKey stays true every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key)
		{
			return Engine.KeysDown.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.KeysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.KeysUp.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.MouseDown;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Console.WriteLine(format, args);
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName;

		/// <summary>
		/// Objects are destroyed and the new scene is built at once inside this call, unlike Unity,
		/// which finishes loading after the current frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject gameObject in Engine.Objects.ToArray())
			{
				if (!gameObject.Kept && gameObject.transform.parent == null && !gameObject.Destroyed)
				{
					Object.Destroy(gameObject);
				}
			}
			loadedLevelName = name;
			Console.WriteLine("Level: " + name);
			if (Engine.BuildScene != null)
			{
				Engine.BuildScene(name);
			}
		}

		/// <summary>
		/// This only prints and sets a flag, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity's PlayerPrefs, which persist
		/// between sessions.
		/// </summary>
		private static Dictionary<string, object> _values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return _values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return HasKey(key) ? (int)_values[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			_values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? (string)_values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			_values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			_values.Remove(key);
		}

		public static void DeleteAll()
		{
			_values.Clear();
		}
	}

	public class WWW
	{
		private static HttpClient _client = new HttpClient();
		public string text = string.Empty;
		public string error;

		/// <summary>
		/// The request blocks inside the constructor and is complete on return, unlike Unity's WWW,
		/// which downloads in the background and is waited on by yielding it.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				HttpResponseMessage response = _client.GetAsync(url).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
				{
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
