/*
 * Posts the stored highscore to an online score service, then fetches the leaderboard for this
 * player and passes the raw reply text to LeaderboardController. Start reads the player id and
 * highscore from PlayerPrefs and runs both requests in order inside one coroutine. The post
 * carries an MD5 of the player id, score and key as its hash parameter.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HSController : MonoBehaviour
{
	public LeaderboardController LeaderboardController;

	private string secretKey = "YOUR_SECRET_KEY";
	public string addScoreAspxURL = "http://scores.example/gravius_addscore.aspx?";
	public string highscoreAspxURL = "http://scores.example/gravius_display.aspx?";

	// Use this for initialization
	void Start()
	{
		string playerId = PlayerPrefs.GetString("PlayerId");
		int score = PlayerPrefs.GetInt("Highscore");
		StartCoroutine(InitiateScores(playerId, score));
	}

	public IEnumerator InitiateScores(string playerId, int score)
	{
		// Yielding a nested coroutine waits for it to finish, so the fetch begins only after the
		// post's request completes.
		yield return StartCoroutine(PostScores(playerId, score));
		yield return StartCoroutine(GetScores(playerId));
	}

	private IEnumerator PostScores(string playerId, int score)
	{
		// The hash covers id, score and key in that order; changing the order changes the hash
		// sent.
		string hash = Md5Sum(playerId + score + secretKey);
		// Only the player id is URL-escaped, because the score is digits and the hash is hex.
		string post_url = addScoreAspxURL + "guid=" + WWW.EscapeURL(playerId) + "&score=" + score + "&hash=" + hash;

		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW(post_url);
		// The post's reply is not read, and the fetch runs whether or not the post succeeded.
		yield return hs_post;
	}

	private IEnumerator GetScores(string playerId)
	{
		string get_url = highscoreAspxURL + "guid=" + WWW.EscapeURL(playerId);

		// Request the URL from the site and create a download object to get the result.
		WWW hs_get = new WWW(get_url);
		yield return hs_get;

		// When the request fails, nothing is handed on, so the leaderboard's info text stays
		// visible.
		if (hs_get.error == null)
		{
			this.LeaderboardController.ShowLeaderboard(hs_get.text);
		}
	}

	/// <summary>
	/// Turns ';'-separated records of three '@' fields into lines ordered first, third, second. For
	/// example, "1@Ann@50" becomes "1: 50 Ann". Blank records and records without exactly three
	/// fields are skipped.
	/// </summary>
	private string FormatScores(string input)
	{
		string highscores = string.Empty;
		string[] lines = input.Split(';');

		foreach (string line in lines)
		{
			if (line.Equals(string.Empty))
			{
				continue;
			}

			string[] cols = line.Split('@');
			if (cols.Length != 3)
			{
				continue;
			}

			highscores += string.Format("{0}: {2} {1}\n", cols[0], cols[1], cols[2]);
		}

		return highscores;
	}

	public string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);

		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);

		// Convert the hash bytes to a string (base 16)
		string hashString = string.Empty;
		for (int i = 0; i < hashBytes.Length; i++)
		{
			// Each byte becomes two lowercase hex digits, for example 10 becomes "0a", giving 32
			// characters for MD5's 16 bytes.
			hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString;
	}
}
