/*
 * Holds the current run's score and fronts the saved highscore and cash. Each setter raises a
 * static event so the HUD and other listeners refresh. Score lives only in memory, while Highscore
 * and Cash read and write GraviusData's stored values. SaveHighscore and SaveCash fold the score
 * into those values, and completed rewarded ads add cash while this component is enabled.
 */
using UnityEngine;

public delegate void CashChanged(int currentCash);
public delegate void HighscoreChanged(int currentHighscore);
public delegate void ScoreChanged(int currentScore);

public class GameManager : MonoBehaviour
{
	public ShopManager Shop;
	public ScorePopup ScorePopup;
	public GraviusData GraviusData;
	public SocialController SocialController;

	public static event ScoreChanged OnScoreChanged;
	public static event HighscoreChanged OnHighscoreChanged;
	public static event CashChanged OnCashChanged;

	private int _score;

	#region Vars

	public int Score
	{
		get
		{
			return _score;
		}
		set
		{
			_score = value;
			if (OnScoreChanged != null)
			{
				OnScoreChanged(_score);
			}
		}
	}

	public int Highscore
	{
		get
		{
			return GraviusData.Highscore;
		}
		set
		{
			GraviusData.Highscore = value;
			if (OnHighscoreChanged != null)
			{
				OnHighscoreChanged(GraviusData.Highscore);
			}
		}
	}

	public int Cash
	{
		get
		{
			return GraviusData.Cash;
		}
		set
		{
			GraviusData.Cash = value;
			if (OnCashChanged != null)
			{
				OnCashChanged(GraviusData.Cash);
			}
		}
	}
	#endregion

	// Use this for initialization
	void Start ()
	{
		Score = 0;
		// Assigning the stored values back to themselves only fires the change events, so
		// listeners show the saved figures from the start.
		Highscore = GraviusData.Highscore;
		Cash = GraviusData.Cash;
	}

	void Awake()
	{
		Application.targetFrameRate = 60;
	}

	void OnEnable()
	{
		AdsController.DidCompleteRewardedVideoAdAction += AddRewardedCash;
	}

	void OnDisable()
	{
		AdsController.DidCompleteRewardedVideoAdAction -= AddRewardedCash;
	}

	void AddRewardedCash(int currency)
	{
		Cash += currency;
	}

	void Update()
	{
		if (Input.GetKey(KeyCode.R))
		{
			// Clears the saved unlocked artefacts on every frame that R is held.
			PlayerPrefs.DeleteKey("UnlockedArtefacts");
		}
	}

	public void ScorePoints(PlanetController planet)
	{
		Score += planet.PointsToScore;
		ScorePopup.ShowScore(planet.PointsToScore);
	}

	public void SaveHighscore()
	{
		// Keeps the larger of the two values. The setter still fires its event when the value is
		// unchanged.
		Highscore = Mathf.Max(Highscore, Score);
	} 

	public void SaveCash()
	{
		// Credits are the score times the current extractor level's Value, truncated to an int.
		// For example, 150 × 1.5 gives 225.
		int creditsFromGame = (int)(Score * Shop.CebulliumExtractor[Shop.CebulliumExtractorLevel].Value);
		Cash += creditsFromGame;
		// GlobalCash receives the same credits. PayForUpgrade does not lower it.
		GraviusData.GlobalCash += creditsFromGame;
	}

	public void PayForUpgrade(int price)
	{
		// No balance check is made before subtracting.
		Cash -= price;
	}
}
