/*
 * Plays the Gameplay scene and checks scoring, game over, the energy warning, the artefact radar,
 * ads and the debug keys. Each test loads a level, advances it with Run's scripted waits, taps,
 * clicks and keys, then matches the text Run returns or reads components and PlayerPrefs directly.
 */
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests : SceneTest
{
	[Fact]
	public void UnlockedArtefactIsFoundByANewArchiveManager()
	{
		ArchiveManager archiveManager = new GameObject("ArchiveManager").AddComponent<ArchiveManager>();
		Engine.Step(0.1f);
		archiveManager.UnlockArtefact(2);
		archiveManager.UnlockArtefact(2);

		// Step runs the new manager's Start before its list is read, and the unlock of 2, made
		// twice, must come back once.
		ArchiveManager reloaded = new GameObject("ArchiveManager").AddComponent<ArchiveManager>();
		Engine.Step(0.1f);
		Assert.Equal(new[] { 2 }, reloaded.UnlockedArtefacts);
	}

	[Fact]
	public void EnteringANewOrbitScoresItsClassOnce()
	{
		Application.LoadLevel("Gameplay");
		Assert.Contains("Points: +10", Run("wait 0.1", "show"));

		// A tap and 1.5 s later, the next orbit scores +25: 10 + 25 gives Score 35, energy is back
		// at 10/10 and two planets count as visited.
		string shown = Run("tap", "wait 1.5", "show");
		Assert.Contains("Points: +25", shown);
		Assert.Contains("Score: 35", shown);
		Assert.Contains("EnergyBar: 10/10", shown);
		Assert.Equal(2, PlayerPrefs.GetInt("VisitedPlanets"));
		Assert.DoesNotContain("Points:", Run("wait 1", "show"));

		// Entering the orbit of a planet already counted must change neither Score (35) nor
		// VisitedPlanets (2).
		PlanetController visited = Object.FindObjectsOfType<PlanetController>()[1];
		Object.FindObjectOfType<PlayerController>().EnterPlanetOrbit(visited);
		Assert.Equal(35, Object.FindObjectOfType<GameManager>().Score);
		Assert.Equal(2, PlayerPrefs.GetInt("VisitedPlanets"));
	}

	[Fact]
	public void FallingIntoThePlanetShowsTheGameOverScreen()
	{
		// A saved Highscore of 100 stays above this run's 10, and extractor level 1 lifts the
		// credits for that score from 20 CR, as in the energy test, to 25 CR.
		PlayerPrefs.SetInt("Highscore", 100);
		PlayerPrefs.SetInt("CebulliumExtractorLevel", 1);
		Application.LoadLevel("Gameplay");

		Assert.DoesNotContain("Credits:", Run("wait 2.5", "show"));
		string shown = Run("wait 0.7", "show");
		Assert.Contains("Score: 10\nHighscore: 100\nCredits: 25 CR\n[Retry]\n[Menu]", shown);
		Assert.DoesNotContain("EnergyBar", shown);
		Assert.Equal(15, PlayerPrefs.GetInt("GlobalCash"));

		// Menu is clicked 3.2 s into the retried run, once its game-over screen is up again.
		Assert.Contains("Level: Gameplay", Run("click Retry"));
		Assert.Contains("Level: Menu", Run("wait 3.2", "click Menu"));
	}

	[Fact]
	public void RunningOutOfEnergyEndsTheGameAndRaisesTheHighscore()
	{
		Application.LoadLevel("Gameplay");
		// At 5 s, the energy text and bar are still white; 3.6 s later, 8.6 s in all, both are
		// red.
		Run("wait 1", "tap", "wait 4");
		GUIText energy = Object.FindObjectOfType<GUIText>();
		Image fill = Object.FindObjectOfType<EnergyControl>().Fill;
		Assert.Equal(Color.white, energy.color);
		Assert.Equal(Color.white, fill.color);

		Run("wait 3.6");
		Assert.Equal(Color.red, energy.color);
		Assert.Equal(Color.red, fill.color);

		// Energy runs out within 3.5 s more, and with no saved highscore the score of 10 becomes
		// the Highscore.
		string shown = Run("wait 3.5", "show");
		Assert.Contains("Score: 10\nHighscore: 10\nCredits: 20 CR", shown);
		Assert.Equal(10, PlayerPrefs.GetInt("Highscore"));
	}

	[Fact]
	public void RadarMarksAPlanetWhoseVisitUnlocksTheArtefact()
	{
		Application.LoadLevel("Gameplay");
		Run("wait 0.1");
		// With the first radar value at 1, exactly one planet is expected to carry the artefact,
		// marked by a pointer parented to its transform.
		Object.FindObjectOfType<ShopManager>().ArtefactRadar[0].Value = 1f;
		Run("wait 0.05");

		PlanetController marked = Object.FindObjectsOfType<PlanetController>().Single(x => x.HasArtefact);
		Assert.False(marked.IsVisited);
		ArtefactPointer pointer = marked.ArtefactPointer;
		Assert.Same(marked.transform, pointer.transform.parent);
		Assert.True(pointer.Image.activeSelf);
		pointer.Radius = 100f;
		Run("wait 0.05");
		Assert.False(pointer.Image.activeSelf);

		int artefactId = marked.ArtefactId;
		// Visiting the marked planet saves its id as the only unlocked artefact, sets the count to
		// one, clears the mark and deactivates the pointer.
		Object.FindObjectOfType<PlayerController>().EnterPlanetOrbit(marked);
		Assert.Equal(new[] { artefactId }, GameDataSerializer.LoadData<IList<int>>("UnlockedArtefacts", null));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedArtefactsCount"));
		Assert.False(marked.HasArtefact);
		Assert.False(pointer.gameObject.activeInHierarchy);
	}

	[Fact]
	public void RewardedVideoComesBeforeAnInterstitialAndPaysCredits()
	{
		Application.LoadLevel("Gameplay");
		Run("wait 0.1");
		// Within 3.2 s, the ad shown is a rewarded video even though an interstitial is cached,
		// and Cash is 10 plus the video reward.
		string shown = Run("wait 3.1");
		Assert.Contains("Ad: rewarded video", shown);
		Assert.DoesNotContain("Ad: interstitial", shown);
		Assert.True(Chartboost.hasInterstitial(CBLocation.LevelComplete));
		Assert.Equal(10 + Chartboost.RewardedVideoReward, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void EscapeQuitsAndDebugKeysChangeSavedData()
	{
		// With DebugMode on, C sets Cash to 100100000 and Delete removes it; in Gameplay, R
		// removes the saved artefacts and Escape quits.
		Scenes.DebugMode = true;
		Application.LoadLevel("Menu");
		Run("wait 0.1", "key C");
		Assert.Equal(100100000, PlayerPrefs.GetInt("Cash"));
		Run("key Delete");
		Assert.False(PlayerPrefs.HasKey("Cash"));

		Application.LoadLevel("Gameplay");
		GameDataSerializer.SaveData<IList<int>>("UnlockedArtefacts", new List<int> { 1 });
		Run("key R");
		Assert.False(PlayerPrefs.HasKey("UnlockedArtefacts"));
		Assert.Contains("Quit", Run("key Escape"));
		Assert.True(Engine.QuitRequested);
	}
}
