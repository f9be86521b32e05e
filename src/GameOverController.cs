/*
 * Switches between the gameplay HUD and the game-over screen based on one flag, and relays player
 * state changes to static listeners. ShowGameOverScreen fills in the results right away but swaps
 * the screens only after 0.75 seconds, so the HUD stays up briefly.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void StateChanged(PlayerStateEnum newState);

public class GameOverController : MonoBehaviour
{
	#region Vars
	public GameObject GameplayHud;
	public GameObject GameOverScreen;
	public Text HighscoreValueText;
	public Text ScoreValueText;
	public Text CurrentCreditsText;

	private bool _isGameOver;
	#endregion

	public static event StateChanged OnStateChanged;

	// Use this for initialization
	void Start()
	{
		_isGameOver = false;
		SetScreen();
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Lets other components raise OnStateChanged. Nothing is sent when there are no listeners.
	/// </summary>
	public void StateChanged(PlayerStateEnum newState)
	{
		if (OnStateChanged != null)
		{
			OnStateChanged(newState);
		}
	}

	public void ShowGameOverScreen(int score, int highscore, int credits)
	{
		_isGameOver = true;
		ScoreValueText.text = string.Format("{0}", score);
		HighscoreValueText.text = string.Format("{0}", highscore);
		CurrentCreditsText.text = string.Format("{0} CR", credits);
		// Invoke finds SetScreen by its name, so renaming that method stops the delayed switch.
		Invoke("SetScreen", 0.75f);
	}

	void SetScreen()
	{
		GameOverScreen.SetActive(_isGameOver);
		GameplayHud.SetActive(!_isGameOver);
	}
}
