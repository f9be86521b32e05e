// Stand-in for the Play Games plugin (sign-in, achievements, leaderboards): the player signs in at once; the
// highest progress per achievement (loaded back, locked or not) and the best score per leaderboard are kept
// for the run and printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		private static PlayGamesPlatform _instance;
		private bool _authenticated;
		private Dictionary<string, double> _progress = new Dictionary<string, double>();
		private Dictionary<string, double> _scores = new Dictionary<string, double>();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			// The service keeps the player's data for the run; a new one starts once no platform is active.
			if (_instance == null || Social.Active == null)
			{
				_instance = new PlayGamesPlatform();
			}
		}

		public static PlayGamesPlatform Activate()
		{
			// If InitializeInstance was never called, this stub sets Social.Active to null,
			// whereas the plugin builds a default instance.
			Social.Active = _instance;
			return _instance;
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public bool authenticated
		{
			get { return _authenticated; }
		}

		public void Authenticate(Action<bool> callback)
		{
			_authenticated = true;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Report(_progress, "progress", achievementID, progress, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Report(_scores, "score", board, score, callback);
		}

		private void Report(Dictionary<string, double> kept, string kind, string id, double value, Action<bool> callback)
		{
			double best;
			if (_authenticated)
			{
				kept[id] = kept.TryGetValue(id, out best) ? Math.Max(best, value) : value;
			}
			Console.WriteLine("Play Games: {0} {1} {2}{3}", kind, id, value, _authenticated ? string.Empty : " (not signed in)");
			callback(_authenticated);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(_progress.Select(x => (IAchievement)new Achievement(x.Key, x.Value)).ToArray());
		}

		public void ShowAchievementsUI()
		{
			// Prints the kept progress instead of opening the plugin's achievements screen.
			Console.WriteLine("Achievements:");
			foreach (KeyValuePair<string, double> achievement in _progress)
			{
				Console.WriteLine("  {0} {1}%", achievement.Key, achievement.Value);
			}
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboards:");
			foreach (KeyValuePair<string, double> score in _scores)
			{
				Console.WriteLine("  {0} {1}", score.Key, score.Value);
			}
		}

		private class Achievement : IAchievement
		{
			private string _id;
			private double _percentCompleted;

			public Achievement(string id, double percentCompleted)
			{
				_id = id;
				_percentCompleted = percentCompleted;
			}

			public string id
			{
				get { return _id; }
			}

			public double percentCompleted
			{
				get { return _percentCompleted; }
			}

			public bool completed
			{
				get { return _percentCompleted >= 100; }
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public interface OnStateLoadedListener
	{
	}

	public interface AppStateClient
	{
		void LoadState(int slot, OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return value;
		}
	}
}
