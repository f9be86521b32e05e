/*
 * Parses the leaderboard reply into on-screen rows. Records are split on ';' and their fields on
 * '@' as flag@position@name@score. Every record except the last two fills the PositionList slot
 * with the same index, and the remaining slots are hidden. If no row carried the player flag, the
 * record before the last fills the separate player row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardController : MonoBehaviour
{
	public Position[] PositionList;
	public Position PlayerPosition;
	public Text InfoText;

	// Use this for initialization
	void Start()
	{
		InfoText.gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void ShowLeaderboard(string message)
	{
		InfoText.gameObject.SetActive(false);

		FormatScores(message);
	}

	private string FormatScores(string input)
	{
		string highscores = string.Empty;
		string[] lines = input.Split(';');
		bool isPlayerFound = false;

		// Stops two short of the end, because the record before the last is the player's own entry
		// and the last part is whatever follows the final ';'. For example, "a;b;p;" splits into 4
		// parts, so i covers only a and b. A skipped record leaves its slot untouched, since the
		// slot index follows the record index.
		for (int i = 0; i < lines.Length - 2; i++)
		{
			if (lines[i].Equals(string.Empty))
			{
				continue;
			}

			string[] cols = lines[i].Split('@');
			if (cols.Length != 4)
			{
				continue;
			}

			// A flag of 1 marks the player's own row; any non-zero value reads as true.
			bool isPlayerScore = Convert.ToBoolean(Convert.ToInt32(cols[0]));
			int pos = Convert.ToInt32(cols[1]);
			string name = cols[2];
			int score = Convert.ToInt32(cols[3]);
			PositionList[i].gameObject.SetActive(true);
			PositionList[i].SetPosition(pos, name, score, isPlayerScore);

			if (isPlayerScore)
			{
				isPlayerFound = true;
			}
		}

		// Hides every slot from the first unfilled index onward. Math.Max keeps the start at 0
		// when there are fewer than two parts.
		for (int i = Math.Max(0, lines.Length - 2); i < PositionList.Length; i++)
		{
			PositionList[i].gameObject.SetActive(false);
		}
		
		if (!isPlayerFound)
		{
			// Reads the player's own record from the part before the last.
			string[] cols = lines[lines.Length - 2].Split('@');
			bool isPlayerScore = Convert.ToBoolean(Convert.ToInt32(cols[0]));
			int pos = Convert.ToInt32(cols[1]);
			string name = cols[2];
			int score = Convert.ToInt32(cols[3]);
			PlayerPosition.SetPosition(pos, name, score, isPlayerScore);
			PlayerPosition.gameObject.SetActive(true);
		}
		else
		{
			PlayerPosition.gameObject.SetActive(false);
		}

		return highscores;
	}
}
