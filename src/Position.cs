/*
 * Represents one leaderboard row. SetPosition writes the rank as "N:", then the name and score,
 * and colors all three texts with the player color for the player's own row or the normal color
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Position : MonoBehaviour
{
	public Text PositionText;
	public Text NameText;
	public Text ScoreText;
	public bool IsPlayerScore;
	public Color IsPlayerScoreColor;
	public Color NormalScoreColor;
	
	// Use this for initialization
	void Start() 
	{	
	}
	
	// Update is called once per frame
	void Update() 
	{
	}

	public void SetPosition(int position, string name, int score, bool isPlayerScore)
	{
		PositionText.text = string.Format("{0}:", position);
		NameText.text = string.Format("{0}", name);
		ScoreText.text = string.Format("{0}", score);
		// Both branches set every text color explicitly, so a reused row never keeps an old player
		// highlight.
		IsPlayerScore = isPlayerScore;

		if (IsPlayerScore)
		{
			PositionText.color = IsPlayerScoreColor;
			NameText.color = IsPlayerScoreColor;
			ScoreText.color = IsPlayerScoreColor;
		}
		else
		{
			PositionText.color = NormalScoreColor;
			NameText.color = NormalScoreColor;
			ScoreText.color = NormalScoreColor;	
		}
	}
}
