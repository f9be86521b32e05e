/*
 * Keeps the gameplay score, highscore and energy texts in step with events from GameManager and
 * PlayerData. It subscribes only while enabled, so a disabled HUD gets no updates. Each handler
 * skips its field when that UI reference is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDController : MonoBehaviour
{
	public Text HighscoreValueText;
	public Text ScoreValueText;
	public GUIText Energy;

	void OnEnable()
	{
		GameManager.OnScoreChanged += OnScoreChanged;
		GameManager.OnHighscoreChanged += OnHighscoreChanged;
		PlayerData.OnEnergyChanged += OnEnergyChanged;
	}

	void OnDisable()
	{
		GameManager.OnScoreChanged -= OnScoreChanged;
		GameManager.OnHighscoreChanged -= OnHighscoreChanged;
		PlayerData.OnEnergyChanged -= OnEnergyChanged;
	}

	void OnScoreChanged(int currentScore)
	{
		if (ScoreValueText != null)
		{
			ScoreValueText.text = string.Format("{0}", currentScore);
		}
	}

	void OnHighscoreChanged(int currentHighscore)
	{
		if (HighscoreValueText != null)
		{
			HighscoreValueText.text = string.Format("{0}", currentHighscore);
		}
	}

	void OnEnergyChanged(float currentEnergy)
	{
		if (Energy != null)
		{
			// {0,6:F2} right-aligns the value to six characters with two decimals, for example 3.5
			// becomes "  3.50". At 5 or below the text turns red.
			Energy.text = string.Format("Energy: {0,6:F2}", currentEnergy);
			if (currentEnergy <= 5f)
			{
				Energy.color = Color.red;
			}
			else
			{
				Energy.color = Color.white;
			}
		}
	}
}
