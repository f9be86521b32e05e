// Stand-in for the Unity engine's built-in components and assets (Camera, renderers, 2D colliders, GUIText,
// TextMesh, audio, sprites): plain data holders; AudioSource prints the clip it would play.
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float aspect;
		public float orthographicSize;

		public static Camera main
		{
			// Returns any Camera found, whereas Unity's Camera.main returns the first enabled
			// camera tagged MainCamera.
			get { return Object.FindObjectOfType<Camera>(); }
		}
	}

	public class Renderer : Component
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Collider2D : Component
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class GUIText : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("Sound: " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void LoadAchievements(Action<SocialPlatforms.IAchievement[]> callback)
		{
			Active.LoadAchievements(callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
		bool completed { get; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction _listeners;

		public void AddListener(UnityAction call)
		{
			_listeners += call;
		}

		public void RemoveAllListeners()
		{
			_listeners = null;
		}

		public void Invoke()
		{
			if (_listeners != null)
			{
				_listeners();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour
	{
		public float maxValue = 1f;
		private float _value;

		public float value
		{
			get { return _value; }
			// Clamps to 0..maxValue with no minValue or whole-number rounding, where Unity's
			// Slider clamps to minValue..maxValue.
			set { _value = Math.Max(0f, Math.Min(maxValue, value)); }
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
