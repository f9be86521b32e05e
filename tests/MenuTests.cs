/*
 * Walks the menu-side scenes: the logo timer and player id, menu navigation, shop prices and
 * levels, achievements and leaderboards, the archive, the highscore table, typed text, and camera
 * and GUI fitting, plus the unsupported saved-state client. Each test loads a scene, steps it with
 * Run and matches printed lines such as Level:, Title: or [Buy] disabled, or it reads components
 * and PlayerPrefs directly. Shown identifies the displayed archive object by the (Clone) suffix
 * that Instantiate appends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : SceneTest
{
	[Fact]
	public void LogoMovesToMenuAndThePlayerIdIsGivenOnce()
	{
		Application.LoadLevel("Logo");
		// At 0.5 s the player id is saved while Logo is still loaded; by 1.1 s Menu has replaced
		// it, and loading Logo again must keep the same id.
		Run("wait 0.5");
		string playerId = PlayerPrefs.GetString("PlayerId");
		Assert.NotEmpty(playerId);
		Assert.Equal("Logo", Application.loadedLevelName);
		Run("wait 0.6");
		Assert.Equal("Menu", Application.loadedLevelName);

		Application.LoadLevel("Logo");
		Run("wait 0.1");
		Assert.Equal(playerId, PlayerPrefs.GetString("PlayerId"));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesWithOneMusicManager()
	{
		Application.LoadLevel("Menu");
		// The MusicManager found on Menu must be the only one after every round trip, so it
		// outlives each load without being duplicated; Play goes through LoadingScreen to
		// Gameplay, where none remains.
		MusicManager music = Object.FindObjectOfType<MusicManager>();
		foreach (string scene in new[] { "Tutorial", "Shop", "Archive", "Highscore", "About" })
		{
			Assert.Matches("(?s)Level: " + scene + ".*Level: Menu", Run("click " + scene, "click Menu"));
			Assert.Same(music, Object.FindObjectsOfType<MusicManager>().Single());
		}
		Assert.Contains("Level: LoadingScreen\nLevel: Gameplay", Run("click Play"));
		Assert.Null(Object.FindObjectOfType<MusicManager>());
	}

	[Fact]
	public void ShopSellsUpgradesWhileCreditsAndLevelsLast()
	{
		PlayerPrefs.SetInt("Cash", 700);
		Application.LoadLevel("Shop");
		string shown = Run("wait 0.1", "click Engines", "show");
		Assert.Contains("Title: GRAVITATIONAL ENGINES", shown);
		Assert.Contains("Current: 4\nNext: 5\nPrice: 100 CR\n[Buy]\n", shown);
		Image[] bars = Object.FindObjectOfType<LevelBarController>().Images;
		Assert.All(bars, x => Assert.True(x.gameObject.activeSelf));

		// Two buys from 700 CR: 100 for level 5, then 500, leaving 100 CR. The 2000 CR step is
		// then refused, so a direct upgrade call leaves the stored level at 2 and the cash
		// unchanged.
		shown = Run("click Buy", "click Buy", "show");
		Assert.Contains("CURRENT CREDITS: 100 CR", shown);
		Assert.Contains("Current: 6\nNext: 8\nPrice: 2000 CR\n[Buy] disabled", shown);
		Assert.Equal(2, PlayerPrefs.GetInt("GravitationalEnginesLevel"));
		Assert.Equal(new[] { true, true, false }, bars.Select(x => x.color.Equals(Color.white)));
		Object.FindObjectOfType<ShopManager>().UpgradeGravitationalEngines();
		Assert.Equal(2, PlayerPrefs.GetInt("GravitationalEnginesLevel"));
		Assert.Equal(100, PlayerPrefs.GetInt("Cash"));

		PlayerPrefs.SetInt("Cash", 100000);
		// At stored level 3, Engines are at their top: Current 8, an empty Next and Price, and Buy
		// disabled.
		PlayerPrefs.SetInt("GravitationalEnginesLevel", 3);
		Application.LoadLevel("Shop");
		Assert.Contains("Current: 8\nNext: \nPrice: \n[Buy] disabled", Run("wait 0.1", "click Engines", "show"));
	}

	[Fact]
	public void FirstUpgradeUnlocksItsAchievementOnceAndScoresAreReported()
	{
		PlayerPrefs.SetInt("Cash", 1000);
		Application.LoadLevel("Shop");
		Assert.Contains("Unlocking achievement ACHIEVEMENT_FIRST_UPGRADE_ID", Run("wait 0.1", "click Buy"));
		Assert.DoesNotContain("Unlocking achievement ACHIEVEMENT_FIRST_UPGRADE_ID", Run("click Buy"));

		PlayerPrefs.SetInt("Highscore", 70);
		PlayerPrefs.SetInt("GlobalCash", 50000);
		PlayerPrefs.SetInt("UnlockedArtefactsCount", 1);
		Application.LoadLevel("Menu");
		// Highscore 70 and GlobalCash 50000 are reported as they stand, and one unlocked artefact
		// shows as 20% of the treasure-hunter achievement.
		string shown = Run("wait 0.1", "click Leaderboard", "click Achievements");
		Assert.Contains("LEADERBOARD_HIGHSCORE_ID 70\n", shown);
		Assert.Contains("LEADERBOARD_GATHERED_CREDITS_ID 50000\n", shown);
		Assert.Contains("ACHIEVEMENT_CREDITS_COLLECTOR_01_ID 50%\n", shown);
		Assert.Contains("ACHIEVEMENT_SPACESHIP_BUILDER_01_ID 40%\n", shown);
		Assert.Contains("ACHIEVEMENT_TREASURE_HUNTER_01_ID 20%\n", shown);
	}

	[Fact]
	public void ArchiveOpensOnlyUnlockedArtefacts()
	{
		Application.LoadLevel("Archive");
		Assert.DoesNotContain("Exception", Run("wait 0.1", "key LeftArrow", "key RightArrow"));

		GameDataSerializer.SaveData<IList<int>>("UnlockedArtefacts", new List<int> { 1, 3 });
		Application.LoadLevel("Archive");
		string shown = Run("wait 0.1", "show");
		// With 1 and 3 unlocked, locked Artefact2 is disabled and labelled ?; opening Artefact3
		// shows its title and hides the list until Back.
		Assert.Contains("[Artefact2] disabled\nLabel: ?\n", shown);
		Assert.Contains("[Artefact3]\nLabel: 3\n", shown);

		shown = Run("click Artefact3", "show");
		Assert.Contains("Title: Iron Seed", shown);
		Assert.DoesNotContain("[Artefact1]", shown);
		Assert.Contains("[Artefact1]", Run("click Back", "show"));

		Assert.Equal("Artefact1(Clone)", Shown());
		// RightArrow from Artefact1 skips the locked 2 and shows 3; after another Right and then a
		// Left, 1 is shown again.
		Run("key RightArrow");
		Assert.Equal("Artefact3(Clone)", Shown());
		Run("key RightArrow", "key LeftArrow");
		Assert.Equal("Artefact1(Clone)", Shown());
	}

	[Fact]
	public void HighscoreShowsTheLeaderboardAndThePlayerApart()
	{
		PlayerPrefs.SetString("PlayerId", "player-guid");
		PlayerPrefs.SetInt("Highscore", 5);
		Application.LoadLevel("Highscore");
		// The player id is cut to 8 characters, so player-guid becomes player-g, and the separate
		// player row stays hidden while the player leads.
		Assert.Contains("Row1: 1:\nRow1: player-g\nRow1: 5\n", Run("wait 0.1", "show"));
		Assert.False(Object.FindObjectOfType<LeaderboardController>().PlayerPosition.gameObject.activeSelf);

		HSController hsController = Object.FindObjectOfType<HSController>();
		for (int i = 1; i <= 5; i++)
		{
			// StartCoroutine runs each routine to its first yield at once; LoadLevel then destroys
			// the controller, and the next Step drops those coroutines. Five rivals at 101 to 105
			// put rival5 first and the player, at 5, sixth.
			hsController.StartCoroutine(hsController.InitiateScores("rival" + i, 100 + i));
		}
		Application.LoadLevel("Highscore");
		string shown = Run("wait 0.1", "show");
		Assert.Contains("Row1: 1:\nRow1: rival5\nRow1: 105\n", shown);
		Assert.Contains("Player: 6:\nPlayer: player-g\nPlayer: 5\n", shown);
	}

	[Fact]
	public void AboutAndTutorialTypeTheirTextAndLink()
	{
		Application.LoadLevel("About");
		Run("wait 0.1");
		GUIText text = Object.FindObjectOfType<GUIText>();
		// At 0.1 s only the start of the line has been typed; after 5 s it is complete with a
		// trailing _, and the text object is inactive.
		Assert.StartsWith(">F", text.text);
		Assert.Contains("Open URL: http://example.com", Run("wait 5", "click Website"));
		Assert.Equal(">Fly from planet to planet before the energy runs out._", text.text);
		Assert.False(text.gameObject.activeSelf);

		Application.LoadLevel("Tutorial");
		string shown = Run("click Play");
		Assert.Contains("Level: Gameplay", shown);
		Assert.DoesNotContain("LoadingScreen", shown);
	}

	[Fact]
	public void ScreenFittingFollowsTheCameraAspect()
	{
		Application.LoadLevel("Gameplay");
		Run("wait 0.05");
		// Gameplay's camera size follows the aspect: 12.5 as loaded, and 9 once the aspect is set
		// to 1.
		Assert.Equal(12.5f, Camera.main.orthographicSize, 3);
		Camera.main.aspect = 1f;
		Run("wait 0.05");
		Assert.Equal(9f, Camera.main.orthographicSize, 3);

		Application.LoadLevel("Menu");
		Run("wait 0.05");
		Assert.Equal(0.5625f, Object.FindObjectOfType<GuiTextureFormatter>().transform.localScale.y, 3);
		Application.LoadLevel("About");
		Run("wait 0.05");
		// The text formatter's x scale is 0.15 / 0.5625, about 0.267.
		Assert.Equal(0.15f / 0.5625f, Object.FindObjectOfType<GuiTextFormatter>().transform.localScale.x, 3);
	}

	[Fact]
	public void UnsupportedAppStateClientThrowsItsMessage()
	{
		UnsupportedAppStateClient client = new UnsupportedAppStateClient("no saved state");
		// Both calls throw NotImplementedException carrying the constructor's message, and a null
		// message is refused with ArgumentNullException.
		Assert.Equal("no saved state", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
		Assert.Equal("no saved state", Assert.Throws<NotImplementedException>(() => client.UpdateState(0, new byte[0], null)).Message);
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}

	/// <summary>
	/// Single throws unless exactly one archive object carries the (Clone) suffix.
	/// </summary>
	private static string Shown()
	{
		return Object.FindObjectsOfType<ArchiveObject>().Single(x => x.gameObject.name.EndsWith("(Clone)")).gameObject.name;
	}
}
