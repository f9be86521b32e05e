/*
 * Holds the scene navigation targets. Each method loads one named scene through LevelManager, and
 * GoToGameplay is the only one that passes true as the second argument.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
	public SocialController SocialController;
	
	// Use this for initialization
	void Start () 
	{
	}

	public void GoToMenu()
	{
		LevelManager.Load("Menu", false);
	}

	public void GoToGameplay()
	{
		// Before gameplay loads, any MusicManager in the scene is removed through its own Destroy
		// method. GoToGameplayWithoutLoading skips this step.
		var musicManager = FindObjectOfType<MusicManager>();
		if (musicManager != null)
		{
			musicManager.Destroy();
		}

		LevelManager.Load("Gameplay", true);
	}

	public void GoToGameplayWithoutLoading()
	{
		LevelManager.Load("Gameplay", false);
	}

	public void GoToHighscore()
	{
		LevelManager.Load("Highscore", false);
	}

	public void GoToArchive()
	{
		LevelManager.Load("Archive", false);
	}

	public void GoToAbout()
	{
		LevelManager.Load("About", false);
	}

	public void GoToShop()
	{
		LevelManager.Load("Shop", false);
	}

	public void GoToTutorial()
	{
		LevelManager.Load("Tutorial", false);
	}
}
