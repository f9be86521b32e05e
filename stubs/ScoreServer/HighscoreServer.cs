// Stand-in for the game's highscore server: an HTTP listener on a free 127.0.0.1 port. addscore.aspx keeps a
// player's best score when the hash is the MD5 of guid + score + secret key; display.aspx answers the top five
// rows and then the asking player's row, each "isPlayer@position@name@score;".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ScoreServer
{
	public class HighscoreServer
	{
		public string Url;

		private readonly string _secretKey;
		private readonly HttpListener _listener = new HttpListener();
		private readonly Dictionary<string, int> _scores = new Dictionary<string, int>();

		public HighscoreServer(string secretKey)
		{
			_secretKey = secretKey;
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			_listener.Prefixes.Add(Url);
		}

		public void Start()
		{
			_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context = _listener.GetContext();
				string path = context.Request.Url.AbsolutePath;
				string guid = context.Request.QueryString["guid"] ?? string.Empty;
				string body = string.Empty;
				lock (_scores)
				{
					if (path.EndsWith("addscore.aspx"))
					{
						body = AddScore(context, guid);
					}
					else if (path.EndsWith("display.aspx"))
					{
						body = Display(guid);
					}
					else
					{
						context.Response.StatusCode = 404;
					}
				}
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		private string AddScore(HttpListenerContext context, string guid)
		{
			string score = context.Request.QueryString["score"] ?? string.Empty;
			byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(guid + score + _secretKey));
			int value;
			if (context.Request.QueryString["hash"] != Convert.ToHexString(hash).ToLowerInvariant() || !int.TryParse(score, out value))
			{
				context.Response.StatusCode = 403;
				return "Forbidden";
			}
			int best;
			_scores[guid] = _scores.TryGetValue(guid, out best) ? Math.Max(best, value) : value;
			return "OK";
		}

		private string Display(string guid)
		{
			List<KeyValuePair<string, int>> ranking = _scores.OrderByDescending(x => x.Value).ToList();
			StringBuilder rows = new StringBuilder();
			for (int i = 0; i < Math.Min(5, ranking.Count); i++)
			{
				rows.Append(Row(ranking[i].Key == guid, i + 1, ranking[i].Key, ranking[i].Value));
			}
			int index = ranking.FindIndex(x => x.Key == guid);
			rows.Append(index < 0 ? Row(true, 0, guid, 0) : Row(true, index + 1, guid, ranking[index].Value));
			return rows.ToString();
		}

		private static string Row(bool isPlayer, int position, string guid, int score)
		{
			return string.Format("{0}@{1}@{2}@{3};", isPlayer ? 1 : 0, position, guid.Length > 8 ? guid.Substring(0, 8) : guid, score);
		}
	}
}
